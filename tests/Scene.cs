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

	// A button press as the scene's button sends it, then a frame.
	public static void Press(Component target, string handler, object arg = null)
	{
		if (arg == null) target.SendMessage(handler);
		else target.SendMessage(handler, arg);
		Host.Frame();
	}

	// The text of the newest system message EffectManager showed.
	public static string Message()
	{
		for (int i = World.Objects.Count - 1; i >= 0; i--)
		{
			Label_Message shown = World.Objects[i].GetComponent<Label_Message>();
			if (shown != null && World.Objects[i].activeInHierarchy) return shown.Label_This.text;
		}
		return null;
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
