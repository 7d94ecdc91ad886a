// The start: plays the engine's part for the first scene's kept object and the lobby (3_Lobby), then sends
// the lobby's button handlers read from standard input, one a line ("back" presses Escape).
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds by hand what the first scene and the lobby would hold, then runs the world one Host.Frame
/// at a time. Boot wires the kept object's managers and their inspector values. BuildLobby wires
/// the lobby tree and stores the lobby script, its nine panels and its four top labels in static
/// fields, which Show reads. A rebuild, whether called directly or through Host.LevelLoaded,
/// replaces all three fields together. Both builders keep their root inactive until every reference
/// is set.
/// </summary>
public static class Program
{
	static Lobby_Script lobby;
	static GameObject[] panels;
	static UILabel[] topLabels;

	public static void Main()
	{
		// Subscribed first, so a later load of 3_Lobby by the scripts rebuilds the lobby and
		// repoints the static fields; other levels leave them unchanged.
		Host.LevelLoaded += level => { if (level == "3_Lobby") BuildLobby(); };
		Boot();
		Host.Frame();
		// The boot object gets one frame alone; the first lobby is then built directly, not
		// through LevelLoaded.
		BuildLobby();
		Host.Frame();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries drops repeated spaces, so a blank line gives no words and is
			// skipped without a frame.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// With no live lobby the command is dropped, but the frame below still runs. Otherwise
			// "back" queues an Escape press for the next frame. A word followed by a number calls
			// that handler with the parsed int, so "X 2" sends X with 2. Further words are
			// ignored, and a second word that is not a number makes int.Parse throw, which ends
			// the run.
			if (!lobby) Console.WriteLine("no lobby in " + Application.loadedLevelName);
			else if (words[0] == "back") Host.KeysDown.Add(KeyCode.Escape);
			else if (words.Length > 1) lobby.SendMessage(words[0], int.Parse(words[1]));
			else lobby.SendMessage(words[0]);
			Lobby_Script before = lobby;
			Host.Frame();
			// When the frame rebuilt the lobby, the new one gets a frame of its own, as at
			// start-up, before Show reads it.
			if (!ReferenceEquals(lobby, before)) Host.Frame();
			Show();
		}
	}

	/// <summary>
	/// Prints the first active panel in BuildLobby's order, the three option sprites, and the top
	/// labels by index (0 gold, 1 gem, 2 s_key, 3 g_key). With no panel active, Array.Find gives
	/// null and reading its name throws.
	/// </summary>
	static void Show()
	{
		if (!lobby) return;
		string shown = Array.Find(panels, p => p.activeSelf).name;
		Console.WriteLine("panel " + shown + " | BGM " + lobby.SPRITE_BGM.spriteName + " EFFECT " + lobby.SPRITE_EFFECT.spriteName
			+ " ITEMFAST " + lobby.SPRITE_ITEMFAST.spriteName + " | gold " + topLabels[0].text + " gem " + topLabels[1].text
			+ " s_key " + topLabels[2].text + " g_key " + topLabels[3].text);
	}

	public static TextAsset Table(string file)
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.csproj"))) dir = Path.GetDirectoryName(dir);
		return new TextAsset(File.ReadAllText(Path.Combine(dir, "data", file)));
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(GameObject parent, string name) where T : Component { return Child(parent, name).AddComponent<T>(); }

	// The first scene's kept object. It is built inactive so that inspector values are set before Awake.
	public static GameObject Boot()
	{
		GameObject boot = new GameObject("Main");
		boot.SetActive(false);
		boot.AddComponent<Main_DontDes>();
		boot.AddComponent<Main_DataReset>();
		DataTableManager tables = boot.AddComponent<DataTableManager>();
		tables.csv = Table("weapon.csv");
		tables.csv_Language = Table("language.csv");
		tables.csv_Artifact = Table("artifact.csv");
		tables.csv_Weapon_Skill = Table("weapon_skill.csv");
		DataBaseScript database = boot.AddComponent<DataBaseScript>();
		database.MaxWeaponNumber = 13;
		database.MaxArtifactNumber = 13;
		database.MaxArtifactLv = 10;
		database.MaxGetGold = 10000;
		database.MaxArmorUpgradeNumber = 20;
		database.MaxLv_Weapon = 10;
		database.MaxStage = 50;
		database.HeroName = new[] { "Fire Witch", "Eleta", "Gerward", "Claith", "Hunter", "Knight", "Monk", "Ranger", "Wizard" };
		boot.AddComponent<FontManager>().Font_UI = new[] { new Font(), new Font(), new Font(), new Font(), new Font(), new Font(), new Font(), new Font() };
		boot.AddComponent<FrameManager>();
		boot.AddComponent<AudioSource>();
		EffectManager effects = boot.AddComponent<EffectManager>();
		// Five clips cover indices 0 to 4; AUDIO's highest index, SOUND_CHECK, is 4.
		effects.AudioSound_ = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		effects.SystemMessageOb = new GameObject[9];
		for (int i = 0; i < effects.SystemMessageOb.Length; i++)
		{
			GameObject message = Host.Prefab("SystemMessage" + i);
			message.AddComponent<Label_Message>().Label_This = message.AddComponent<UILabel>();
			effects.SystemMessageOb[i] = message;
		}
		effects.UI_Message_KeyGet = Host.Prefab("KeyGetMessage");
		Label_Message_keyget keys = effects.UI_Message_KeyGet.AddComponent<Label_Message_keyget>();
		keys.Label_S = Add<UILabel>(effects.UI_Message_KeyGet, "S");
		keys.Label_G = Add<UILabel>(effects.UI_Message_KeyGet, "G");
		// The music has its own AudioSource on a child named BGM, apart from the boot object's own
		// source.
		boot.AddComponent<BGM_MANAGER>().thisaudio = Add<AudioSource>(boot, "BGM");
		SocialManager social = boot.AddComponent<SocialManager>();
		social.A_Leaderboard = new[] { "BOARD_NORMAL", "BOARD_HARD", "BOARD_HELL", "BOARD_DPS" };
		social.A_Achieve = new string[14];
		for (int i = 0; i < 14; i++) social.A_Achieve[i] = "ACHIEVE_" + i;
		boot.AddComponent<MineManager>();
		boot.AddComponent<RewardManager>();
		boot.AddComponent<DebugManager>();
		boot.SetActive(true);
		return boot;
	}

	// What the 3_Lobby scene holds.
	public static Lobby_Script BuildLobby()
	{
		GameObject root = new GameObject("Lobby");
		root.SetActive(false);
		lobby = root.AddComponent<Lobby_Script>();
		lobby.URL_FACEBOOK = "https://facebook.example/game";
		lobby.URL_COMMU = "https://community.example/game";
		lobby.URL_NAVER = "https://naver.example/game";
		lobby.URL_REVIEW = "https://store.example/game/review";
		lobby.MOREGAMES = "https://store.example/developer";
		lobby.PLAYER3DOB = Child(root, "PLAYER3DOB");
		// Each panel is stored in its lobby field and in the array at once; Show searches the
		// array in this order.
		panels = new[] { lobby.UI_NORMAL = Child(root, "UI_NORMAL"), lobby.UI_OPTION = Child(root, "UI_OPTION"),
			lobby.UI_GPC = Child(root, "UI_GPC"), lobby.UI_REVIEW = Child(root, "UI_REVIEW"), lobby.UI_EXIT = Child(root, "UI_EXIT"),
			lobby.UI_SAVE_INVEN = Child(root, "UI_SAVE_INVEN"), lobby.UI_SAVE = Child(root, "UI_SAVE"),
			lobby.UI_LOAD = Child(root, "UI_LOAD"), lobby.UI_LOADING = Child(root, "UI_LOADING") };
		lobby.SPRITE_BGM = Add<UISprite>(lobby.UI_OPTION, "SPRITE_BGM");
		lobby.SPRITE_EFFECT = Add<UISprite>(lobby.UI_OPTION, "SPRITE_EFFECT");
		lobby.SPRITE_ITEMFAST = Add<UISprite>(lobby.UI_OPTION, "SPRITE_ITEMFAST");
		lobby.UI_INFOR_SIDE = new[] { Child(lobby.UI_NORMAL, "INFOR_SIDE_0"), Child(lobby.UI_NORMAL, "INFOR_SIDE_1") };
		lobby.UI_ARROW_AIM_CIRCLE = Child(lobby.UI_NORMAL, "ARROW_AIM_CIRCLE");
		lobby.Btn_Speacial = Child(lobby.UI_NORMAL, "Btn_Speacial");
		lobby.BTN_NAVER = Child(lobby.UI_NORMAL, "BTN_NAVER");
		lobby.BTN_COMU = Child(lobby.UI_NORMAL, "BTN_COMU");
		UI_TOPFORM top = root.AddComponent<UI_TOPFORM>();
		topLabels = new[] { top.LABEL_GOLD = Add<UILabel>(root, "LABEL_GOLD"), top.LABEL_GEM = Add<UILabel>(root, "LABEL_GEM"),
			top.LABEL_S_KEY = Add<UILabel>(root, "LABEL_S_KEY"), top.LABEL_G_KEY = Add<UILabel>(root, "LABEL_G_KEY") };
		Lobby_Ability ability = root.AddComponent<Lobby_Ability>();
		ability.Label_Ability = new UILabel[5];
		for (int i = 0; i < 5; i++) ability.Label_Ability[i] = Add<UILabel>(lobby.UI_NORMAL, "Label_Ability" + i);
		Lobby_Mine mine = root.AddComponent<Lobby_Mine>();
		mine.BTN_WORKING = Child(lobby.UI_NORMAL, "BTN_WORKING");
		mine.Label_NowNum = Add<UILabel>(mine.BTN_WORKING, "Label_NowNum");
		root.AddComponent<Lobby_Event>().Label_Event = Add<UILabel>(lobby.UI_NORMAL, "Label_Event");
		PlayerArtifact artifacts = root.AddComponent<PlayerArtifact>();
		artifacts.Sprite_Artifact = new UISprite[3];
		// Three sprites, as many as GameData.Artifact_Inven's three slots.
		for (int i = 0; i < 3; i++) artifacts.Sprite_Artifact[i] = Add<UISprite>(lobby.PLAYER3DOB, "Sprite_Artifact" + i);
		root.SetActive(true);
		return lobby;
	}
}
