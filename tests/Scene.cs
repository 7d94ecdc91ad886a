// Test helper: builds what a scene would hold, as the engine would load it (inspector values set before Awake).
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

	// The object the first scene keeps: tables, database, fonts and frame rate.
	public static GameObject Boot()
	{
		GameObject boot = Object("Main");
		Add<Main_DontDes>(boot);
		Add<DataTableManager>(boot, t =>
		{
			t.csv = Table("weapon.csv");
			t.csv_Language = Table("language.csv");
			t.csv_Artifact = Table("artifact.csv");
			t.csv_Weapon_Skill = Table("weapon_skill.csv");
		});
		Add<DataBaseScript>(boot, d =>
		{
			d.MaxWeaponNumber = 13;
			d.MaxArtifactNumber = 13;
			d.MaxArtifactLv = 10;
			d.MaxGetGold = 10000;
			d.MaxArmorUpgradeNumber = 20;
			d.MaxLv_Weapon = 10;
			d.MaxStage = 50;
			d.HeroName = new[] { "Fire Witch", "Eleta", "Gerward", "Claith", "Hero 4", "Hero 5", "Hero 6", "Hero 7", "Wizard" };
		});
		Add<FontManager>(boot, f => f.Font_UI = new[] { new Font(), new Font(), new Font(), new Font(), new Font() });
		Add<FrameManager>(boot);
		Activate(boot);
		Host.Frame();
		return boot;
	}
}
