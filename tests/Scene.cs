// Test helper: builds scenes as the engine would load them (inspector values set before Awake). The boot
// object and the lobby come from the start program (example/), as the game joins them.
using System;
using System.Reflection;
using UnityEngine;

static class Scene
{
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

	// A scene object holding T: setup sets inspector values, then every widget, child object, component and
	// asset field still unset gets its own (arrays keep the length given). Activated unless said otherwise.
	public static T Build<T>(string name, Action<T> setup = null, bool activate = true) where T : MonoBehaviour
	{
		T c = Add(Object(name), setup);
		Fill(c);
		if (activate) Activate(c.gameObject);
		return c;
	}

	// A prefab holding T, filled the same way.
	public static T Prefab<T>(string name, Action<T> setup = null) where T : MonoBehaviour
	{
		T c = Add(Host.Prefab(name), setup);
		Fill(c);
		return c;
	}

	public static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.DeclaringType.Assembly != c.GetType().Assembly || f.DeclaringType.Namespace == "UnityEngine") continue;
			if (f.FieldType.IsArray)
			{
				Array a = (Array)f.GetValue(c);
				for (int i = 0; a != null && i < a.Length; i++)
					if (a.GetValue(i) == null) a.SetValue(Make(c, f.FieldType.GetElementType(), f.Name + i), i);
			}
			else if (f.GetValue(c) == null) f.SetValue(c, Make(c, f.FieldType, f.Name));
		}
	}

	static object Make(Component owner, Type type, string name)
	{
		bool widget = type == typeof(UILabel) || type == typeof(UISprite) || type == typeof(UISlider) || type == typeof(UITexture);
		if (type != typeof(GameObject) && !widget && type.Namespace != "UnityEngine" || type.IsAbstract) return null;
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			if (!typeof(UnityEngine.Object).IsAssignableFrom(type) || type == typeof(TextAsset)) return null;
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject go = new GameObject(name);
		go.transform.parent = owner.transform;
		return type == typeof(GameObject) ? go : (object)go.AddComponent(type);
	}

	// A row of five rarity stars under owner.
	public static GameObject Stars(Component owner)
	{
		GameObject go = new GameObject("Stars");
		go.transform.parent = owner.transform;
		Fill(Add<SetGradeStar>(go, s => s.Sprite_Star = new UISprite[5]));
		return go;
	}

	public static int FullStars(GameObject stars)
	{
		return Array.FindAll(stars.GetComponent<SetGradeStar>().Sprite_Star, s => s.spriteName == "star_full").Length;
	}

	// Fixes what Random.Range(int, int) rolls.
	public class Roll : System.Random
	{
		readonly int value;
		public Roll(int value) { this.value = value; }
		public override int Next(int min, int max) { return value; }
	}

	// A contact as the physics engine would report it, to both sides.
	public static void Touch(Component target, Component other)
	{
		Collider2D mine = target.GetComponent<Collider2D>(), theirs = other.GetComponent<Collider2D>();
		target.SendMessage("OnTriggerEnter2D", theirs, SendMessageOptions.DontRequireReceiver);
		if (mine != null && other) other.SendMessage("OnTriggerEnter2D", mine, SendMessageOptions.DontRequireReceiver);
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

// What every job test shares: a fresh world, and the saved game, texts, records and sounds a player meets.
public abstract class JobTest
{
	protected JobTest() { Host.Reset(); }

	protected static GameData Data { get { return DataManager.Instance.gameData; } }
	protected static string Text(int id) { return DataTableManager.Instance.GetLanguageData(id); }
	protected static bool Recorded(string what) { return Host.Records.Contains(what); }
	protected static int Failures() { return Array.FindAll(EffectManager.instance.GetComponent<AudioSource>().oneShots.ToArray(), c => c == EffectManager.instance.AudioSound_[2]).Length; }
}
