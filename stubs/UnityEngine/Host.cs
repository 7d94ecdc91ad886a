// The host-facing side of the stand-in engine: steps frames, delivers keys, taps and GUI button presses,
// tells which scene the game asked to load, records what the game asked of the outside world, and resets it all.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static float FrameStep = 1f / 60f;
		public static Vector3 MousePosition;
		public static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static HashSet<int> MouseDown = new HashSet<int>();
		public static HashSet<int> MouseUp = new HashSet<int>();
		public static HashSet<string> GuiPressed = new HashSet<string>();
		public static Vector2? GuiPoint;
		public static List<string> Records = new List<string>();
		static List<Action> posted = new List<Action>();
		public static event Action<string> LevelLoaded;

		// One frame: Start, Update, coroutines, LateUpdate, OnGUI, destruction, scene load, then the answers of
		// outside services asked before it. Input lasts one frame.
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			GUI.Labels.Clear();
			Action[] due = posted.ToArray();
			posted.Clear();
			World.Frame();
			foreach (Action a in due) a();
			KeysDown.Clear(); MouseDown.Clear(); MouseUp.Clear(); GuiPressed.Clear(); GuiPoint = null;
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		// Runs frames until that much scaled time has passed (a bounded number while time stands still).
		public static void Wait(float seconds)
		{
			float end = Time.time + seconds;
			for (int i = 0; Time.time < end && i < 1000000; i++) Frame();
		}

		public static void PressKey(KeyCode key) { KeysDown.Add(key); Frame(); }

		public static void Tap(Vector3 position) { MousePosition = position; MouseDown.Add(0); Frame(); }

		// With a point (GUI coordinates), only the button of that caption under the point fires.
		public static void PressGuiButton(string text, Vector2? at = null) { GuiPressed.Add(text); GuiPoint = at; Frame(); }

		public static IList<string> GuiLabels { get { return GUI.Labels; } }

		// A prefab: an object outside the scene that Instantiate copies; it gets no messages itself.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.m_Asset = true;
			return go;
		}

		// An outside service's answer, delivered at the end of the next frame.
		internal static void Post(Action answer) { posted.Add(answer); }

		public static void Record(string what)
		{
			Records.Add(what);
			Console.WriteLine(what);
		}

		internal static void OnLevelLoaded(string level)
		{
			Record("LoadLevel " + level);
			if (LevelLoaded != null) LevelLoaded(level);
		}

		public static void Reset()
		{
			World.Reset();
			PlayerPrefs.DeleteAll();
			Time.time = 0f;
			Time.timeScale = 1f;
			FrameStep = 1f / 60f;
			KeysDown.Clear(); MouseDown.Clear(); MouseUp.Clear(); GuiPressed.Clear(); GuiPoint = null; GUI.Labels.Clear();
			MousePosition = new Vector3();
			Records.Clear();
			posted.Clear();
			Random.Source = new System.Random();
			LevelLoaded = null;
			Application.loadedLevelName = "";
			Application.systemLanguage = SystemLanguage.English;
			UnityEngine.Advertisements.Advertisement.Reset();
			Prime31.PlayGameServices.Reset();
			Prime31.AdMobAndroid.Reset();
			Prime31.Tapjoy.Reset();
			GoogleIAB.Reset();
			IgaworksUnityPluginAOS.Reset();
			UICamera.Reset();
		}
	}
}
