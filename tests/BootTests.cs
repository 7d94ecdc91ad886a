/*
 * Checks the boot path through the test host: the four CSV tables load through one
 * DataTableManager, text follows the stored language, an empty save starts a new game, and a save
 * round-trips in an encoded form. It also checks that the boot object outlives a scene load.
 * Parallel runs are turned off for the assembly because the tests share static instances such as
 * DataManager.Instance and the PlayerPrefs store.
 */
using System.Text.Json;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests : JobTest
{
	[Fact]
	public void BootLoadsTheFourTables()
	{
		Scene.Boot();

		DataTableManager tables = DataTableManager.Instance;
		Assert.Equal("Short Sword", tables.refWeapon[1].ITEM_NAME);
		Assert.Equal(5, tables.refWeapon[9].ITEM_RARITY);
		Assert.Equal(0.8f, tables.refWeapon[9].ITEM_ATSPEED);
		Assert.Equal("Not enough gold", tables.refLanguage[288].EN);
		Assert.Equal(8, tables.refArtifact[8].ITME_TYPE);
		Assert.Equal(240, tables.refWeaponSkill[2].WS_CSV);
		// The table manager must be the same component that sits on DataBaseScript's object, not a
		// second copy.
		Assert.Same(tables, DataBaseScript.instance.GetComponent<DataTableManager>());
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void LanguageFollowsTheStoredLanguage()
	{
		GameObject boot = Scene.Object("Main");
		Scene.Add<DataTableManager>(boot, t =>
		{
			t.csv = Program.Table("weapon.csv");
			// A one-row language table whose KO cell is quoted and holds a comma, so the CSV
			// reader must keep a quoted field whole.
			t.csv_Language = new TextAsset("id,EN,KO,JP,CN,TI,IN,RU,VI,PO,GE,TU\n45,Normal,\"Bo-tong, ja\",Futsu,Putong,t,i,r,v,p,g,u\n");
			t.csv_Artifact = Program.Table("artifact.csv");
			t.csv_Weapon_Skill = Program.Table("weapon_skill.csv");
		});
		Scene.Activate(boot);
		Host.Frame();

		Assert.Equal("Normal", Text(45));
		// There is no reboot between lookups, so the preference is read at lookup time: 0 picks
		// EN, 1 picks KO and 2 picks JP.
		PlayerPrefs.SetInt("Language", 1);
		Assert.Equal("Bo-tong, ja", Text(45));
		PlayerPrefs.SetInt("Language", 2);
		Assert.Equal("Futsu", Text(45));
	}

	[Fact]
	public void NothingStoredStartsANewGame()
	{
		// Nothing has been saved yet, so this is the default data a new game starts from.
		GameData data = DataManager.Instance.gameData;

		Assert.Same(DataManager.Instance, Singleton<DataManager>.Instance);
		Assert.Equal(1, data.Sword_Index[0]);
		Assert.All(data.Sword_Index[1..], i => Assert.Equal(0, i));
		Assert.Equal(60, data.Sword_Plus.Length);
		Assert.Equal(60, data.Artifact_Index.Length);
		Assert.Equal(60, data.Artifact_Lv.Length);
		Assert.Equal(3, data.Artifact_Inven.Length);
		Assert.Equal(3, data.Artifact_Inven_Lv.Length);
		Assert.True(data.AmmoLv.Length >= 8);
		Assert.Equal(4, data.UpgradeLv.Length);
		Assert.Equal(3, data.eventClear.Length);
		Assert.True(data.Weapon_Book.Length > 13 && data.Artifact_Book.Length > 12);
		Assert.True(data.CharHave[0]);
		Assert.Equal(0, data.gold);
	}

	[Fact]
	public void SavedGameComesBackAndIsNotPlainText()
	{
		DataManager.Instance.gameData.gold = 1234;
		DataManager.Instance.gameData.Sword_Index[3] = 7;
		DataManager.Instance.SaveData();
		DataManager.Instance.gameData.gold = 5;

		DataManager.Instance.LoadData();

		Assert.Equal(1234, DataManager.Instance.gameData.gold);
		Assert.Equal(7, DataManager.Instance.gameData.Sword_Index[3]);
		// The whole save is one stored string that neither shows the gold value nor parses as
		// JSON.
		string stored = Assert.Single(PlayerPrefs.Values.Values) as string;
		Assert.DoesNotContain("1234", stored);
		Assert.ThrowsAny<JsonException>(() => JsonDocument.Parse(stored));
	}

	[Fact]
	public void KeptObjectSurvivesASceneLoad()
	{
		GameObject boot = Scene.Boot();
		GameObject lobbyOnly = new GameObject("LobbyOnly");
		string loaded = null;
		Host.LevelLoaded += level => loaded = level;

		Application.LoadLevel("3_Lobby");
		Host.Frame();

		Assert.Equal("3_Lobby", loaded);
		// Unity's overloaded == treats destroyed objects as null, so this shows that the kept boot
		// object survived while the plain object was destroyed by the load.
		Assert.True(boot != null);
		Assert.True(lobbyOnly == null);
		Assert.Same(boot, GameObject.Find("Main"));
	}
}
