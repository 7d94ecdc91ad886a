// Test helper: builds scenes as the engine would load them (inspector values set before Awake). The boot
// object and the lobby come from the start program (example/), as the game joins them.
using System;
using System.IO;
using UnityEngine;

static class Scene
{
	public static readonly string Root = FindRoot();

	static string FindRoot()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.csproj"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}

	public static TextAsset Table(string file) { return new TextAsset(File.ReadAllText(Path.Combine(Root, "data", file))); }

	// An inactive object: add components and set their fields, then Activate.
	public static GameObject Object(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> setup = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (setup != null) setup(c);
		return c;
	}

	public static GameObject Activate(GameObject go)
	{
		go.SetActive(true);
		return go;
	}

	// The object the first scene keeps, after its first frame.
	public static GameObject Boot()
	{
		GameObject boot = Program.Boot();
		Host.Frame();
		return boot;
	}

	// The boot object and the lobby, after the lobby's first frame.
	public static Lobby_Script Lobby()
	{
		Boot();
		Lobby_Script lobby = Program.BuildLobby();
		Host.Frame();
		return lobby;
	}
}
