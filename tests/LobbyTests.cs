/*
 * Checks the lobby scene through its public controls and what it leaves behind: which panel is
 * active, stored PlayerPrefs, loaded scene names, and the records Host keeps of platform calls
 * such as OpenURL, PlayGameServices and Quit. Each test starts from the fresh world that JobTest's
 * constructor makes. It boots with Scene.Lobby, presses handlers by name through Scene.Press
 * (which also runs a frame), then asserts. Some cases call Host.Reset partway through, so that a
 * lobby built later in the same test starts clean. Shown turns the set of lobby panels into one
 * index, so most checks on panels compare small integers.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Lobby jobs (3_Lobby: Lobby_Script and the lobby's info scripts).
public class LobbyTests : JobTest
{
	static GameObject[] Panels(Lobby_Script l)
	{
		// The order of this array sets the index that Shown returns and that the tests compare
		// against: 3 is UI_REVIEW, 4 is UI_EXIT, 5 to 7 are the save panels and 8 is UI_LOADING.
		// Reordering it breaks every Shown assertion.
		return new[] { l.UI_NORMAL, l.UI_OPTION, l.UI_GPC, l.UI_REVIEW, l.UI_EXIT, l.UI_SAVE_INVEN, l.UI_SAVE, l.UI_LOAD, l.UI_LOADING };
	}

	static int Shown(Lobby_Script l)
	{
		GameObject[] panels = Panels(l);
		// Fails unless exactly one panel is active, so each Shown call also checks that the panels
		// exclude one another.
		Assert.Single(panels, p => p.activeSelf);
		// With exactly one panel active, FindIndex returns that panel's position in the Panels
		// order.
		return Array.FindIndex(panels, p => p.activeSelf);
	}


	// Lobby panels
	[Fact]
	public void PanelButtonShowsThatPanelAlone()
	{
		Lobby_Script lobby = Scene.Lobby();
		Assert.Equal(0, Shown(lobby));
		Assert.True(lobby.PLAYER3DOB.activeSelf);

		Scene.Press(lobby, "Btn_Lobby_", 1);

		Assert.Equal(1, Shown(lobby));
		Assert.False(lobby.PLAYER3DOB.activeSelf);
		// Expects exactly one clip on the effects AudioSource by this point, which is the click
		// sound of the panel button.
		Assert.Single(EffectManager.instance.GetComponent<AudioSource>().oneShots);
	}

	[Fact]
	public void BackKeyStepsBackByState()
	{
		Lobby_Script lobby = Scene.Lobby();
		Host.PressKey(KeyCode.Escape);
		// Escape on the normal panel opens UI_EXIT (index 4).
		Assert.Equal(4, Shown(lobby));
		for (int state = 1; state <= 8; state++)
		{
			Scene.Press(lobby, "Btn_Lobby_", state);
			Host.PressKey(KeyCode.Escape);
			// Escape returns to the normal panel from states 1 to 5 but leaves states 6 to 8
			// shown. For example, state 3 goes back to 0, while state 7 still shows 7.
			Assert.Equal(state <= 5 ? 0 : state, Shown(lobby));
		}
		// The loop ends on state 8, and "tox" closes it back to the normal panel.
		Scene.Press(lobby, "tox");
		Assert.Equal(0, Shown(lobby));
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		// Pairs of handler name and expected scene. "toplay" and "tostart_circle" both lead to
		// 7_Select.
		string[,] buttons = { { "toweapon", "5_Weapon" }, { "tochar", "6_Character" }, { "toitemshop", "11_ItemShop" },
			{ "tomine", "10_Mine" }, { "toplay", "7_Select" }, { "toarti", "12_Artifact" }, { "tobook", "13_Book" },
			{ "tostart_circle", "7_Select" } };
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			// A fresh world for each pair, so the ITEMSHOP value written by "toitemshop" does not
			// reach the later pairs. Their expected 0 is PlayerPrefs.GetInt's default for a
			// missing key.
			Host.Reset();
			Scene.Press(Scene.Lobby(), buttons[i, 0]);
			Assert.Equal(buttons[i, 1], Application.loadedLevelName);
			Assert.Equal(buttons[i, 0] == "toitemshop" ? 2 : 0, PlayerPrefs.GetInt("ITEMSHOP"));
		}
	}

	[Fact]
	public void StartCircleWorksOnlyWithTheArrowShown()
	{
		Lobby_Script lobby = Scene.Lobby();
		Scene.Press(lobby, "toinforactive");
		Assert.Equal(1, PlayerPrefs.GetInt("INFOR_STATE"));
		Assert.False(lobby.UI_INFOR_SIDE[0].activeSelf);
		Assert.True(lobby.UI_INFOR_SIDE[1].activeSelf);
		Assert.False(lobby.UI_ARROW_AIM_CIRCLE.activeSelf);
		Scene.Press(lobby, "tostart_circle");
		// While the arrow is hidden, "tostart_circle" loads no scene.
		Assert.Equal("", Application.loadedLevelName);

		Scene.Press(lobby, "toinfordeactive");
		Assert.Equal(0, PlayerPrefs.GetInt("INFOR_STATE"));
		Assert.True(lobby.UI_INFOR_SIDE[0].activeSelf && lobby.UI_ARROW_AIM_CIRCLE.activeSelf);
		Assert.False(lobby.UI_INFOR_SIDE[1].activeSelf);
	}

	[Fact]
	public void ReviewPromptNeedsFiveClearsALowRollAndNoReviewYet()
	{
		DataManager.Instance.gameData.ClearStage = 5;
		// Roll fixes what Random.Range returns. With 5 clears and no REVIEW flag, a roll of 30
		// opens the review panel (index 3).
		UnityEngine.Random.Source = new Scene.Roll(30);
		Assert.Equal(3, Shown(Scene.Lobby()));

		// The prompt is decided when the lobby starts, so each case resets and builds a new lobby.
		Host.Reset();
		DataManager.Instance.gameData.ClearStage = 5;
		// A roll of 31 gives no prompt, so 30 is the highest roll that still prompts.
		UnityEngine.Random.Source = new Scene.Roll(31);
		Assert.Equal(0, Shown(Scene.Lobby()));

		Host.Reset();
		// Even the lowest roll gives no prompt at 4 clears.
		DataManager.Instance.gameData.ClearStage = 4;
		UnityEngine.Random.Source = new Scene.Roll(0);
		Assert.Equal(0, Shown(Scene.Lobby()));

		Host.Reset();
		// A stored REVIEW of 1 suppresses the prompt whatever the roll.
		PlayerPrefs.SetInt("REVIEW", 1);
		DataManager.Instance.gameData.ClearStage = 5;
		UnityEngine.Random.Source = new Scene.Roll(0);
		Assert.Equal(0, Shown(Scene.Lobby()));
	}

	[Fact]
	public void ReviewAnswersEndThePromptForGood()
	{
		Lobby_Script lobby = Scene.Lobby();
		Scene.Press(lobby, "toreview");
		Assert.True(Recorded("OpenURL " + lobby.URL_REVIEW));
		Assert.Equal(1, PlayerPrefs.GetInt("REVIEW"));

		// Clears the flag, then opens the review panel by its button, to show that declining with
		// "tox_review" also sets REVIEW to 1 and returns to the normal panel.
		PlayerPrefs.SetInt("REVIEW", 0);
		Scene.Press(lobby, "Btn_Lobby_", 3);
		Scene.Press(lobby, "tox_review");
		Assert.Equal(1, PlayerPrefs.GetInt("REVIEW"));
		Assert.Equal(0, Shown(lobby));
	}

	[Fact]
	public void LinksFollowTheLanguage()
	{
		Lobby_Script lobby = Scene.Lobby();
		// With no Language pref set, the Naver button is hidden and the community button is shown.
		Assert.False(lobby.BTN_NAVER.activeSelf);
		Assert.True(lobby.BTN_COMU.activeSelf);
		Scene.Press(lobby, "tofacebook");
		Scene.Press(lobby, "tocommu");
		Scene.Press(lobby, "tonaver");
		Scene.Press(lobby, "tomoregames");
		// Four presses but only three URLs: at this language "tonaver" opens nothing. Substring(8)
		// strips the "OpenURL " prefix.
		Assert.Equal(new[] { lobby.URL_FACEBOOK, lobby.URL_COMMU, lobby.MOREGAMES },
			Host.Records.Where(r => r.StartsWith("OpenURL ")).Select(r => r.Substring(8)));

		Host.Reset();
		PlayerPrefs.SetInt("Language", 1);
		lobby = Scene.Lobby();
		Assert.True(lobby.BTN_NAVER.activeSelf);
		Assert.False(lobby.BTN_COMU.activeSelf);
		Scene.Press(lobby, "tocommu");
		Scene.Press(lobby, "tonaver");
		// At language 1, both "tocommu" and "tonaver" open URL_NAVER.
		Assert.Equal(2, Host.Records.Count(r => r == "OpenURL " + lobby.URL_NAVER));
	}

	[Fact]
	public void ExitEndsTheSessionAndQuits()
	{
		Scene.Press(Scene.Lobby(), "toexit");
		// The filter keeps only these two records, so this checks that the session ends before
		// Quit.
		Assert.Equal(new[] { "Igaworks endSession", "Quit" }, Host.Records.Where(r => r == "Igaworks endSession" || r == "Quit"));
	}

	// Options
	[Fact]
	public void OptionButtonsFlipSoundAndFastDraw()
	{
		Lobby_Script lobby = Scene.Lobby();
		AudioSource music = BGM_MANAGER.instance.thisaudio;
		AudioSource effects = EffectManager.instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying && !music.mute);

		Scene.Press(lobby, "BTN_BGM");
		Assert.Equal(1, PlayerPrefs.GetInt("bgmoff"));
		Assert.Equal("BTN_OFF", lobby.SPRITE_BGM.spriteName);
		Assert.True(music.mute);
		Scene.Press(lobby, "BTN_BGM");
		Assert.Equal("BTN_ON", lobby.SPRITE_BGM.spriteName);
		Assert.False(music.mute);

		Scene.Press(lobby, "BTN_EFFECT");
		Assert.Equal("BTN_OFF", lobby.SPRITE_EFFECT.spriteName);
		// While effects are off, the panel button adds no one-shot. Turning effects back on plays
		// exactly one, the toggle's own click.
		int played = effects.oneShots.Count;
		Scene.Press(lobby, "Btn_Lobby_", 1);
		Assert.Equal(played, effects.oneShots.Count);
		Scene.Press(lobby, "BTN_EFFECT");
		Assert.Equal("BTN_ON", lobby.SPRITE_EFFECT.spriteName);
		Assert.Equal(played + 1, effects.oneShots.Count);

		// ITEMFAST starts off, so one press stores 1 and shows BTN_ON.
		Scene.Press(lobby, "BTN_ITEMFAST");
		Assert.Equal(1, PlayerPrefs.GetInt("ITEMFAST"));
		Assert.Equal("BTN_ON", lobby.SPRITE_ITEMFAST.spriteName);
	}

	[Fact]
	public void LanguageButtonReloadsTheLobbyInThatLanguage()
	{
		UILabel plain = null, added = null, plus = null, justFont = null;
		Character_Localize skills = null;
		// The language button reloads the scene, so this handler rebuilds the lobby plus labels
		// carrying each localizing component. The captured variables let the assertions reach the
		// reloaded objects.
		Host.LevelLoaded += level =>
		{
			Program.BuildLobby();
			GameObject labels = Scene.Object("Labels");
			plain = Scene.Add<UILabel>(Scene.Object("Plain"));
			Scene.Add<Language_Set_Csv>(plain.gameObject, c => c.CSVNUM = 45);
			added = Scene.Add<UILabel>(Scene.Object("Added"));
			// Language_Set_Csv_Add wraps the row text in front and back strings, which the test
			// expects to read as "<" + row 46 + ">".
			Scene.Add<Language_Set_Csv_Add>(added.gameObject, c => { c.CSVNUM = 46; c.F_AddString = "<"; c.B_AddString = ">"; });
			plus = Scene.Add<UILabel>(Scene.Object("Plus"));
			Scene.Add<Language_Csv_plus>(plus.gameObject, c => { c.CSVNUM = 47; c.PRI = "["; c.BACK = "]"; });
			justFont = Scene.Add<UILabel>(Scene.Object("JustFont"));
			Scene.Add<Language_JustFont>(justFont.gameObject);
			skills = Scene.Add<Character_Localize>(labels, c =>
			{
				c.Label_SkillName = new[] { Scene.Add<UILabel>(labels), Scene.Add<UILabel>(labels), Scene.Add<UILabel>(labels) };
				c.Label_SkillText = new[] { Scene.Add<UILabel>(labels), Scene.Add<UILabel>(labels), Scene.Add<UILabel>(labels) };
			});
			foreach (UILabel l in new[] { plain, added, plus, justFont }) Scene.Activate(l.gameObject);
			Scene.Activate(labels);
		};
		Lobby_Script lobby = Scene.Lobby();

		// Argument 2 stores Language 2 and reloads 3_Lobby. The extra frame lets the new scene's
		// components run.
		Scene.Press(lobby, "BTN_LANGUAGE", 2);
		Host.Frame();

		Font[] fonts = FontManager.Instance.Font_UI;
		var table = DataTableManager.Instance.refLanguage;
		Assert.Equal(2, PlayerPrefs.GetInt("Language"));
		Assert.Equal("3_Lobby", Application.loadedLevelName);
		// At language 2, the labels read the JP column of refLanguage.
		Assert.Equal(table[45].JP, plain.text);
		Assert.Equal("<" + table[46].JP + ">", added.text);
		Assert.Equal("[" + table[47].JP + "]", plus.text);
		// The localizing components put Font_UI[2] on their labels, while Language_JustFont is
		// expected to set Font_UI[1].
		Assert.All(new[] { plain, added, plus }, l => Assert.Same(fonts[2], l.trueTypeFont));
		Assert.Same(fonts[1], justFont.trueTypeFont);
		Assert.All(skills.Label_SkillName.Concat(skills.Label_SkillText), l => Assert.Same(fonts[2], l.trueTypeFont));
	}

	// Cloud save
	[Fact]
	public void CloudSaveThenLoadBringsTheSavedGameBack()
	{
		Lobby_Script lobby = Scene.Lobby();
		// Signs in first, so the save and load below reach the cloud snapshot.
		Prime31.PlayGameServices.authenticate();
		DataManager.Instance.gameData.gold = 1234;

		Scene.Press(lobby, "tosave");
		// Saving shows the loading panel (8) for one frame, then returns to the normal panel with
		// the completion message.
		Assert.Equal(8, Shown(lobby));
		Host.Frame();
		Assert.Equal(0, Shown(lobby));
		Assert.Equal("Data Save(Complete)", Scene.Message());

		// Overwrites the local save with 5 gold, so the 1234 that comes back can only come from
		// the cloud snapshot.
		DataManager.Instance.gameData.gold = 5;
		DataManager.Instance.SaveData();
		Scene.Press(lobby, "toload");
		Assert.Equal(8, Shown(lobby));
		Host.Frame();
		Assert.Equal(1234, DataManager.Instance.gameData.gold);
		// Re-reading the local save still gives 1234, so the cloud load also wrote it to local
		// storage.
		DataManager.Instance.LoadData();
		Assert.Equal(1234, DataManager.Instance.gameData.gold);
		Assert.Equal(8, Shown(lobby));
		// The loading panel stays up until about 1.6 s have passed, and then the lobby scene is
		// loaded again.
		Host.Wait(1.6f);
		Assert.Equal("3_Lobby", Application.loadedLevelName);
	}

	[Fact]
	public void CloudButtonsNeedSignInAndASnapshot()
	{
		Lobby_Script lobby = Scene.Lobby();
		Scene.Press(lobby, "tosave");
		// Without sign-in, save leaves the normal panel shown and signs in instead.
		Assert.Equal(0, Shown(lobby));
		Assert.True(Prime31.PlayGameServices.isSignedIn());
		Host.Reset();
		lobby = Scene.Lobby();
		Scene.Press(lobby, "toload");
		Assert.Equal(0, Shown(lobby));
		Assert.True(Prime31.PlayGameServices.isSignedIn());

		// Signed in, but no snapshot has been saved in this world, so load ends with the
		// "hasDataAvailable" message.
		Scene.Press(lobby, "toload");
		Host.Frame();
		Assert.Equal("hasDataAvailable", Scene.Message());
		Assert.Equal(0, Shown(lobby));
	}

	[Fact]
	public void SavePanelsStepThroughTheirStates()
	{
		Lobby_Script lobby = Scene.Lobby();
		Scene.Press(lobby, "tosave_inven");
		Assert.Equal(5, Shown(lobby));
		Scene.Press(lobby, "to_s_save");
		Assert.Equal(6, Shown(lobby));
		Scene.Press(lobby, "to_s_load");
		Assert.Equal(7, Shown(lobby));
		Scene.Press(lobby, "tox_data");
		Assert.Equal(5, Shown(lobby));
	}

	// Achievements and leaderboards
	[Fact]
	public void AchievementsAndBoardsShowWhenSignedIn()
	{
		Lobby_Script lobby = Scene.Lobby();
		WORLDSCORE score = Scene.Add<WORLDSCORE>(lobby.gameObject);
		// The first press, while not signed in, only authenticates and shows no achievements.
		Scene.Press(lobby, "toachieve");
		Assert.True(Recorded("PlayGameServices authenticate"));
		Assert.False(Recorded("PlayGameServices showAchievements"));

		Scene.Press(lobby, "toachieve");
		Scene.Press(lobby, "toleader");
		Scene.Press(score, "showleaderboard");
		Scene.Press(score, "ShowAchieve");
		// Once signed in, the lobby buttons and WORLDSCORE's handlers each show achievements or
		// leaderboards, so two calls of each are recorded.
		Assert.Equal(2, Host.Records.Count(r => r == "PlayGameServices showAchievements"));
		Assert.Equal(2, Host.Records.Count(r => r == "PlayGameServices showLeaderboards"));
	}

	[Fact]
	public void SocialCodesMapToBoardsAndAchievements()
	{
		Scene.Boot();
		SocialManager social = SocialManager.instance;
		// Before sign-in, scores and achievements send nothing, while ShowRank authenticates.
		social.RankEnd(0, 10);
		social.AchieveEnd(100);
		social.ShowRank(0);
		Assert.DoesNotContain(Host.Records, r => r.Contains("submitScore") || r.Contains("unlockAchievement"));
		Assert.True(Recorded("PlayGameServices authenticate"));

		social.ShowRank(2);
		social.RankEnd(0, 10);
		social.RankEnd(2, 20);
		social.RankEnd(3, 30);
		social.RankEnd(4, 40);
		social.RankEnd(1, 99);
		float[] ability = DataBaseScript.instance.PlayerAbilityGet();
		Assert.True(Recorded("PlayGameServices showLeaderboard BOARD_HELL"));
		// Codes 0, 2, 3 and 4 map to NORMAL, HARD, HELL and DPS with the given score. Code 1
		// ignores its 99 and submits ability[3] / ability[5], truncated, to BOARD_DPS.
		// Substring(29) strips "PlayGameServices submitScore ".
		Assert.Equal(new[] { "BOARD_NORMAL 10", "BOARD_HARD 20", "BOARD_HELL 30", "BOARD_DPS 40", "BOARD_DPS " + (int)(ability[3] / ability[5]) },
			Host.Records.Where(r => r.StartsWith("PlayGameServices submitScore ")).Select(r => r.Substring(29)));

		social.AchieveEnd(1);
		social.AchieveEnd(14);
		social.AchieveEnd(113);
		social.AchieveEnd(5);
		// Codes 1 and 14 map to ACHIEVEMENT_ID names, 113 maps to ACHIEVE_13, and 5 unlocks
		// nothing. Substring(35) strips the "unlockAchievement" prefix.
		Assert.Equal(new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_14", "ACHIEVE_13" },
			Host.Records.Where(r => r.StartsWith("PlayGameServices unlockAchievement ")).Select(r => r.Substring(35)));
	}

	[Fact]
	public void LobbyStartReportsReachedAchievements()
	{
		Prime31.PlayGameServices.authenticate();
		DataManager.Instance.gameData.ClearStage = 25;
		DataManager.Instance.gameData.UpgradeLv[3] = 10;
		DataManager.Instance.gameData.UpgradeLv[2] = 10;
		Scene.Lobby();
		// With these clears and upgrade levels, the lobby's start unlocks exactly these five
		// achievements, in this order.
		Assert.Equal(new[] { "ACHIEVEMENT_ID_13", "ACHIEVEMENT_ID_12", "YOUR_ACHIEVEMENT_ID_STAGE_1", "YOUR_ACHIEVEMENT_ID_STAGE_10", "YOUR_ACHIEVEMENT_ID_STAGE_20" },
			Host.Records.Where(r => r.StartsWith("PlayGameServices unlockAchievement ")).Select(r => r.Substring(35)));
	}

	// Player info
	[Fact]
	public void LobbyShowsThePlayersSavedGame()
	{
		GameData data = DataManager.Instance.gameData;
		data.gold = 300; data.gem = 40; data.s_key = 5; data.g_key = 6; data.playerLevel = 3; data.player_Hp = 120;
		data.Artifact_Inven[0] = 4;
		PlayerPrefs.SetString("NOTICE1", "Double gold weekend");
		Lobby_Script lobby = Scene.Lobby();

		UI_TOPFORM top = lobby.GetComponent<UI_TOPFORM>();
		Assert.Equal(new[] { "300", "40", "5", "6" }, new[] { top.LABEL_GOLD.text, top.LABEL_GEM.text, top.LABEL_S_KEY.text, top.LABEL_G_KEY.text });
		// The top form is expected to show the changed gold after a single frame.
		data.gold = 301;
		Host.Frame();
		Assert.Equal("301", top.LABEL_GOLD.text);
		UILabel[] ability = lobby.GetComponent<Lobby_Ability>().Label_Ability;
		Assert.Equal("3", ability[0].text);
		Assert.Equal("120", ability[1].text);
		// Artifact slot 0 holding 4 shows "AR4", and the empty slots show "AR0".
		Assert.Equal(new[] { "AR4", "AR0", "AR0" }, lobby.GetComponent<PlayerArtifact>().Sprite_Artifact.Select(s => s.spriteName));
		Assert.Equal("Double gold weekend", lobby.GetComponent<Lobby_Event>().Label_Event.text);
		// With no MineGem stored, the mine's working button stays hidden.
		Assert.False(lobby.GetComponent<Lobby_Mine>().BTN_WORKING.activeSelf);
	}

	[Fact]
	public void MineShowsItsGemsWhileWorking()
	{
		// With MineGem 3 and the lobby built 0.6 s after boot, the working button shows and the
		// label reads "+3".
		PlayerPrefs.SetInt("MineGem", 3);
		Scene.Boot();
		Host.Wait(0.6f);
		Lobby_Script lobby = Program.BuildLobby();
		Host.Frame();
		Lobby_Mine mine = lobby.GetComponent<Lobby_Mine>();
		Assert.True(mine.BTN_WORKING.activeSelf);
		Assert.Equal("+3", mine.Label_NowNum.text);
	}

	[Fact]
	public void AbilityFormsShowStatsItemBonusAndScore()
	{
		Prime31.PlayGameServices.authenticate();
		DataManager.Instance.gameData.Artifact_Inven[0] = 1;
		DataManager.Instance.gameData.Artifact_Inven[1] = 8;
		Scene.Boot();
		float[] stats = DataBaseScript.instance.PlayerAbilityGet();
		float[] items = DataBaseScript.instance.DataGetArtipackMix();

		GameObject form = Scene.Object("Ability");
		PlayerAbility_Set lobbyForm = Scene.Add<PlayerAbility_Set>(form, a =>
		{
			a.Bool_Lobby = true; a.Bool_Dps = true;
			a.Label_Abilty = Enumerable.Range(0, 7).Select(i => Scene.Add<UILabel>(form)).ToArray();
			a.Label_Dps = Scene.Add<UILabel>(form);
		});
		PlayerAbil_Etc etc = Scene.Add<PlayerAbil_Etc>(form, e => e.Label_PAE = new[] { Scene.Add<UILabel>(form), Scene.Add<UILabel>(form), Scene.Add<UILabel>(form) });
		Scene.Activate(form);
		Host.Frame();

		// Item HP bonus is stats[3] * items[2] / 100, truncated. For example, 200 and 15 give 30,
		// shown as "[99ff00]200+[FF9933]30".
		int itemHp = (int)(stats[3] * items[2] / 100f);
		Assert.Equal("[99ff00]" + (int)stats[3] + "+[FF9933]" + itemHp, lobbyForm.Label_Abilty[3].text);
		Assert.Equal("[99ff00]" + (int)stats[2] + "+[FF9933]" + (int)(stats[2] * items[0] / 100f), lobbyForm.Label_Abilty[2].text);
		// DPS is (base HP stat plus item bonus) / stats[5], truncated. The player is signed in, so
		// the same text is submitted to BOARD_DPS.
		Assert.Equal("" + (int)((stats[3] + itemHp) / stats[5]), lobbyForm.Label_Dps.text);
		Assert.True(Recorded("PlayGameServices submitScore BOARD_DPS " + lobbyForm.Label_Dps.text));
		// The extra labels add 10 and 50 to items[3] and items[4] as percentages, and show
		// items[7] with a plus sign.
		Assert.Equal(new[] { (int)items[3] + 10 + "%", (int)items[4] + 50 + "%", "+" + (int)items[7] }, etc.Label_PAE.Select(l => l.text));
		Assert.True(items[0] > 0 && items[7] > 0);

		// Outside the lobby, recalculating drops the item bonus part of the label.
		lobbyForm.Bool_Lobby = false;
		lobbyForm.CalAbilty();
		Assert.Equal("[99ff00]" + (int)stats[3], lobbyForm.Label_Abilty[3].text);
	}

	[Fact]
	public void ModelAndTipFollowTheTables()
	{
		// Character 2 selects controllers[2]. Roll 4 picks language row 4, read in the EN column
		// since no Language pref is set.
		PlayerPrefs.SetInt("Character", 2);
		Scene.Boot();
		GameObject model = Scene.Object("Model");
		RuntimeAnimatorController[] controllers = { new RuntimeAnimatorController(), new RuntimeAnimatorController(), new RuntimeAnimatorController() };
		Lobby_Cha cha = Scene.Add<Lobby_Cha>(model, c => { c.PlayerAni = Scene.Add<Animator>(model); c.AC = controllers; });
		TipText tip = Scene.Add<TipText>(model, t => { t.Label_TipText = Scene.Add<UILabel>(model); t.TipTextNumber = 10; });
		UnityEngine.Random.Source = new Scene.Roll(4);
		Scene.Activate(model);
		Host.Frame();

		Assert.Same(controllers[2], cha.PlayerAni.runtimeAnimatorController);
		Assert.Equal(DataTableManager.Instance.refLanguage[4].EN, tip.Label_TipText.text);
	}
}
