/*
 * Tests for the stage-select screens, the fading scene loader and the scene buttons, all run on
 * the JobTest host. Each test first writes the progress it needs into PlayerPrefs and Data and
 * calls DataManager.Instance.SaveData(), and only then builds the scene, so the components read
 * that state as they start. It then calls handlers by name through Scene.Press and checks labels,
 * colours, active flags, PlayerPrefs, Application.loadedLevelName or Host.Records. MapScene
 * assembles the world map, using Child to put named buttons under it so that Find can later reach
 * them by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Stage select and loading jobs.
public class SelectTests : JobTest
{
	// 7_Select with stage buttons 1-3 and dungeon blocks 0-2 on the world map.
	static SelectMap_New MapScene()
	{
		Scene.Boot();
		// Build is passed false, and the map is activated only after its six buttons are attached.
		// The array sizes match what the tests index: three difficulty sprites, two map buttons,
		// two scroll colliders and three stage-select panels. POS_Y_SCROLL holds one y per
		// difficulty, so difficulty 1 gives the -100 that the first test reads back from
		// OB_worldmap_Pos.
		SelectMap_New map = Scene.Build<SelectMap_New>("SelectMap", m =>
		{
			m.Sprite_DiffiBtn = new UISprite[3];
			m.UI_SelectMapBtn = new GameObject[2];
			m.ColliderScroll = new BoxCollider[2];
			m.UI_STAGESELECT = new GameObject[3];
			m.POS_Y_SCROLL = new[] { 0f, -100f, -200f };
		}, false);
		for (int n = 1; n <= 3; n++)
		{
			// Each lambda captures num, a fresh copy made on each pass, rather than the single
			// loop variable n that all passes share.
			int num = n;
			// Pass n yields a button named "Stage"+n with num n, sending "tostart" to the map, and
			// a block named "Block"+(n-1) with num n-1, sending "tomap". This gives Stage1 to
			// Stage3 and Block0 to Block2.
			Scene.Fill(Scene.Add<Btn_SelectMap>(Child(map.UI_WORLDMAP_ALL, "Stage" + n), b => { b.num = num; b.target = map.gameObject; b.functionName = "tostart"; }));
			Scene.Fill(Scene.Add<BTN_Select_Dun>(Child(map.UI_WORLDMAP_ALL, "Block" + (n - 1)), b => { b.num = num - 1; b.target = map.gameObject; b.functionName = "tomap"; b.StarOb = Scene.Stars(b); }));
		}
		Scene.Activate(map.gameObject);
		// One frame is run before returning, so the map's start-up work has already happened when
		// the caller asserts.
		Host.Frame();
		return map;
	}

	/// <summary>
	/// The object is named and parented under parent, which lets GameObject.Find locate it by that
	/// name.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// GameObject.Find returns null for a name it cannot find, so a wrong name fails here with a
	/// null reference instead of at the assertion.
	/// </summary>
	static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	// Stage select
	[Fact]
	public void StageMapOpensOnTheStoredDifficultyAndStartsAStage()
	{
		// The stored difficulty is 1 and the stored stage is 12. The clears are saved before
		// MapScene builds the map.
		PlayerPrefs.SetInt("difficult", 1);
		PlayerPrefs.SetInt("Stage", 12);
		Data.ClearStage = 30; Data.eventClear[1] = 1;
		DataManager.Instance.SaveData();
		SelectMap_New map = MapScene();

		Assert.Equal(1, map.MaxMap);
		Assert.Equal(Text(46) + Text(203), map.Label_Difficult.text);
		Assert.Equal(Color.yellow, map.Label_Difficult.color);
		Assert.Equal(Color.green, map.Sprite_DiffiBtn[1].color);
		// Difficulty 1 selects POS_Y_SCROLL[1], which is -100.
		Assert.Equal(-100f, map.OB_worldmap_Pos.transform.localPosition.y);
		Btn_SelectMap stage2 = Find<Btn_SelectMap>("Stage2");
		Assert.Equal(new[] { "2F", Text(37), Text(39) }, new[] { stage2.Label_Stage.text, stage2.Label_Text.text, stage2.Label_Go.text });
		Assert.Same(FontManager.Instance.Font_UI[0], stage2.Label_Go.trueTypeFont);

		// Pressing Block0 opens the popup with stage panel 0, hides map button 0 and turns off
		// scrolling and the difficulty button. Pressing tox then restores all of them.
		Scene.Press(Find<BTN_Select_Dun>("Block0"), "OnClick");
		Assert.True(map.UI_POPUP.activeSelf && map.UI_STAGESELECT[0].activeSelf && !map.UI_SelectMapBtn[0].activeSelf);
		Assert.False(map.ColliderScroll[1].enabled || map.ColliderScroll_Par.enabled || map.BTN_DIFFIBTN.activeSelf);
		Scene.Press(map, "tox");
		Assert.True(map.UI_SelectMapBtn[0].activeSelf && map.ColliderScroll_Par.enabled && !map.UI_POPUP.activeSelf);

		// Starting stage 2 overwrites the stored stage 12 with 2, keeps difficulty 1 and loads the
		// loading scene.
		Scene.Press(stage2, "OnClick");
		Assert.Equal(2, PlayerPrefs.GetInt("Stage"));
		Assert.Equal(1, PlayerPrefs.GetInt("difficult"));
		Assert.Equal("8_Loading_togame", Application.loadedLevelName);
	}

	[Fact]
	public void StageButtonsOpenUpToOnePastTheClear()
	{
		// With one stage cleared, stage 1 shows as cleared (green), stage 2 as open (white) and
		// stage 3 as locked (red with a lock image).
		Data.ClearStage = 1;
		DataManager.Instance.SaveData();
		SelectMap_New map = MapScene();
		Btn_SelectMap[] stages = Enumerable.Range(1, 3).Select(n => Find<Btn_SelectMap>("Stage" + n)).ToArray();
		Assert.Equal(new[] { Color.green, Color.white, Color.red }, stages.Select(s => s.Label_Text.color));
		Assert.Equal(new[] { Text(36), Text(37), Text(38) }, stages.Select(s => s.Label_Text.text));
		Assert.Equal(new[] { false, false, true }, stages.Select(s => s.IMG_LOCK.activeSelf));
		Scene.Press(stages[2], "OnClick");
		// Nothing loads when the locked stage is pressed, so the level name stays empty.
		Assert.Equal("", Application.loadedLevelName);

		// Switching to difficulty 2 turns the difficulty label red and shifts the stage colours:
		// stage 2 becomes red and stage 1 becomes white.
		Scene.Press(map, "todiffi", 2);
		Assert.Equal(Color.red, map.Label_Difficult.color);
		Assert.Equal(Color.red, stages[1].Label_Text.color);
		Assert.Equal(Color.white, stages[0].Label_Text.color);
		// torank is pressed after authenticate. The leaderboard it records is the one for
		// difficulty 2, chosen just before.
		Prime31.PlayGameServices.authenticate();
		Scene.Press(map, "torank");
		Assert.Contains("PlayGameServices showLeaderboard BOARD_HELL", Host.Records);
	}

	[Fact]
	public void DungeonBlocksFollowTheClears()
	{
		PlayerPrefs.SetInt("Stage", 15);
		// These values set the stars and flags the blocks show: all three blocks visible, the
		// magic marker on block 1 only, stars 2, 1 and 0, and the all-clear flag on blocks 0 and
		// 1.
		Data.ClearStage = 20; Data.eventClear[1] = 10;
		DataManager.Instance.SaveData();
		MapScene();
		BTN_Select_Dun[] blocks = Enumerable.Range(0, 3).Select(n => Find<BTN_Select_Dun>("Block" + n)).ToArray();
		Assert.Equal(new[] { true, true, true }, blocks.Select(b => b.ThisOb.activeSelf));
		Assert.Equal(new[] { false, true, false }, blocks.Select(b => b.Ob_Magic.activeSelf));
		Assert.Equal(new[] { 2, 1, 0 }, blocks.Select(b => Scene.FullStars(b.StarOb)));
		Assert.Equal(new[] { true, true, false }, blocks.Select(b => b.Flag_Allclear.activeSelf));

		// The map is rebuilt after Host.Reset. With the state left by the reset, block 1 is
		// hidden, and pressing it leaves the popup closed.
		Host.Reset();
		MapScene();
		BTN_Select_Dun second = Find<BTN_Select_Dun>("Block1");
		Assert.False(second.ThisOb.activeSelf);
		Assert.True(Find<BTN_Select_Dun>("Block0").Ob_Magic.activeSelf);
		Scene.Press(second, "OnClick");
		Assert.False(SelectMap_New.instance.UI_POPUP.activeSelf);
	}

	[Fact]
	public void TopButtonArrowsFollowTheClear()
	{
		Data.ClearStage = 25;
		DataManager.Instance.SaveData();
		Scene.Boot();
		// One top button is built for each dungeon number 1, 3 and 20, while 25 stages are
		// cleared. Only dungeon 1 shows a right arrow, and only dungeons 3 and 20 show a left
		// arrow.
		SelectMap_TopButton[] tops = new[] { 1, 3, 20 }.Select(d => Scene.Build<SelectMap_TopButton>("Top" + d, t => t.DungeonCNum = d)).ToArray();
		Assert.Equal(new[] { false, true, true }, tops.Select(t => t.BTN_LEFT.activeSelf));
		Assert.Equal(new[] { true, false, false }, tops.Select(t => t.BTN_RIGHT.activeSelf));
	}

	[Fact]
	public void OlderSelectScreenPagesAndStarts()
	{
		// The stored stage 23 is ahead of the cleared stage 12. togame_recent below ignores it and
		// stores 12 + 1 = 13.
		PlayerPrefs.SetInt("difficult", 2);
		PlayerPrefs.SetInt("Stage", 23);
		Data.ClearStage = 12;
		DataManager.Instance.SaveData();
		Scene.Boot();
		Select_Script select = Scene.Build<Select_Script>("Select", s =>
		{
			s.MAXSTAGE = 30;
			s.UI_N = new GameObject[3]; s.UI_P = new GameObject[3];
			s.Sprite_DifficultBtn = new UISprite[3];
		});
		Host.Frame();
		Assert.Equal(Color.green, select.Sprite_DifficultBtn[2].color);
		Assert.Equal(Text(47) + Text(203), select.Label_Difficult.text);
		// With difficulty 2 stored, the third difficulty sprite is green. The page markers and
		// arrows show the lock image, the left arrow only, and the third markers on.
		Assert.True(select.UI_N[2].activeSelf && select.UI_P[2].activeSelf && !select.UI_N[0].activeSelf);
		Assert.True(select.OB_LOCKIMG.activeSelf && select.BTN_LEFT.activeSelf && !select.BTN_RIGHT.activeSelf);

		// Moving one page left hides the lock image.
		Scene.Press(select, "btn_left");
		Assert.False(select.OB_LOCKIMG.activeSelf);
		Scene.Press(select, "SelectDifficult", 0);
		Assert.Equal(0, PlayerPrefs.GetInt("difficult"));
		Scene.Press(select, "topopup");
		Assert.True(select.UI_POPUP.activeSelf && !select.UI_NORMAL.activeSelf);
		Scene.Press(select, "tonormal");
		Assert.True(select.UI_NORMAL.activeSelf);
		Scene.Press(select, "togame_recent");
		Assert.Equal(13, PlayerPrefs.GetInt("Stage"));
		Assert.Equal("8_Loading_togame", Application.loadedLevelName);

		// Data.ClearStage is raised to 40, past MAXSTAGE 30. A direct tostart stores exactly the
		// stage it is given (7), while togame_recent on a fresh screen stores 30 and not 41.
		Data.ClearStage = 40;
		Scene.Boot();
		select = Scene.Build<Select_Script>("Select", s => { s.MAXSTAGE = 30; s.UI_N = new GameObject[3]; s.UI_P = new GameObject[3]; s.Sprite_DifficultBtn = new UISprite[3]; });
		Host.Frame();
		Scene.Press(select, "tostart", 7);
		Assert.Equal(7, PlayerPrefs.GetInt("Stage"));
		select = Scene.Build<Select_Script>("Select", s => { s.MAXSTAGE = 30; s.UI_N = new GameObject[3]; s.UI_P = new GameObject[3]; s.Sprite_DifficultBtn = new UISprite[3]; });
		Host.Frame();
		Scene.Press(select, "togame_recent");
		Assert.Equal(30, PlayerPrefs.GetInt("Stage"));
	}

	// Loading
	[Fact]
	public void FadeInLoadsTheNextSceneOnce()
	{
		Scene.Boot();
		// With FadeIn and TransTime 1, the alpha is about 0.5 after half a second and nothing has
		// loaded yet. By 1.1 seconds the next scene has loaded.
		NextScene_Alpha fade = Scene.Build<NextScene_Alpha>("Fade", f => { Scene.Add<UISprite>(f.gameObject); f.ThisType = NextScene_Alpha.TYPE.FadeIn; f.TransTime = 1f; f.NextScne = "3_Lobby"; });
		Host.Frame();
		Host.Wait(0.5f);
		Assert.InRange(fade.GetComponent<UISprite>().alpha, 0.45f, 0.55f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Wait(0.6f);
		// Counting the records checks that the load happened exactly once, even though frames keep
		// running after it.
		Assert.Equal(1, Host.Records.Count(r => r == "LoadLevel 3_Lobby"));
	}

	[Fact]
	public void FadeOutWaitsThenLoads()
	{
		Scene.Boot();
		// With FadeOut, TransTime 0.5 and WaitTime 1, the alpha reaches 0 (checked to one decimal
		// place) by 0.55 seconds. The load comes only after the wait, about 1.6 seconds in.
		NextScene_Alpha fade = Scene.Build<NextScene_Alpha>("Fade", f => { Scene.Add<UISprite>(f.gameObject); f.ThisType = NextScene_Alpha.TYPE.FadeOut; f.TransTime = 0.5f; f.WaitTime = 1f; f.NextScne = "9_Game"; });
		Host.Frame();
		Host.Wait(0.55f);
		Assert.Equal(0f, fade.GetComponent<UISprite>().alpha, 1);
		Assert.Equal("", Application.loadedLevelName);
		Host.Wait(1.05f);
		Assert.Equal(1, Host.Records.Count(r => r == "LoadLevel 9_Game"));
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		Scene.Boot();
		// One press loads NEXTSCENE and plays exactly one one-shot sound on EffectManager's
		// AudioSource.
		Scene.Press(Scene.Build<Button_ToScene>("ToScene", b => b.NEXTSCENE = "7_Select"), "OnClick");
		Assert.Equal("7_Select", Application.loadedLevelName);
		Assert.Single(EffectManager.instance.GetComponent<AudioSource>().oneShots);

		// ToBackBtn does nothing on a plain frame and loads BackScene only when Escape is pressed.
		Scene.Build<ToBackBtn>("Back", b => b.BackScene = "3_Lobby");
		Host.Frame();
		Assert.Equal("7_Select", Application.loadedLevelName);
		Host.PressKey(KeyCode.Escape);
		Assert.Equal("3_Lobby", Application.loadedLevelName);

		// The REALSPEACIAL state stores 4 under "SHOP" before loading the shop scene.
		Scene.Press(Scene.Build<Button_ToShop>("ToShop", b => b.STATE_IGAWDA = Button_ToShop.State_Toshop.REALSPEACIAL), "OnClick");
		Assert.Equal(4, PlayerPrefs.GetInt("SHOP"));
		Assert.Equal("4_Shop", Application.loadedLevelName);
	}
}
