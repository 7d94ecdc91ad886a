/*
 * Drives one stage of the game scene from end to end. GameScene assembles the managers, player,
 * item prefabs and stage-1 data by hand and runs one frame. Each test then steers the stage with
 * touches, presses, taps and timed waits, and reads back live state, the reloaded save and the
 * recorded service calls. Prefab, Shot and Enemy give spawned objects the 2D body and collider
 * that the collision handlers use, and Clone finds spawned copies by Unity's "(Clone)" suffix.
 * Preferences and saved data are set before GameScene, and tests that build several scenes call
 * Host.Reset between them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// In-game job: the game scene as 8_Loading_togame's target holds it.
public class GameTests : JobTest
{
	/// <summary>
	/// Reads the static instance, so after each GameScene it points at that scene's player.
	/// </summary>
	static PlayerMoveScript Player { get { return PlayerMoveScript.instance; } }

	/// <summary>
	/// Tags the host prefab and adds a Rigidbody2D and a Collider2D, which touches and physics
	/// calls on the spawned copies rely on.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject go = Host.Prefab(name);
		go.tag = tag;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>();
		return go;
	}

	/// <summary>
	/// A bullet prefab of the given case that lasts 3 seconds.
	/// </summary>
	static GameObject Shot(string name, Bimob.BulletCase kind) { GameObject go = Prefab(name); Scene.Add<Bimob>(go, b => { b.BC = kind; b.Destime = 3f; }); return go; }

	/// <summary>
	/// A weak, nearly still enemy: 20 HP, 30 damage, a 0.5 activation distance, three gold on death
	/// and a certain potion drop. Its attack trigger's P_Ob points back at the enemy so the trigger
	/// can report to it.
	/// </summary>
	static Enemy_Normal Enemy()
	{
		Enemy_Normal e = Scene.Prefab<Enemy_Normal>("Enemy", x =>
		{
			x.HP = 20; x.DAMAGE = 30; x.AT_SPEED = 1f; x.MOVE_SPEED = 0.001f; x.ActiveDis = 0.5f; x.Gold_Num = 3; x.PotionPersent = 100;
			x.Bimob = Shot("EnemyShot", Bimob.BulletCase.ENEMY_NORMAL);
		});
		e.tag = "Enemy";
		e.gameObject.AddComponent<Rigidbody2D>();
		e.gameObject.AddComponent<Collider2D>();
		Scene.Add<Attack_Trigger_Enemy>(e.AttackTrigger, a => a.P_Ob = e.gameObject);
		return e;
	}

	// Stage 1 (10 tiles, one enemy of LV 1) with the boot object kept from the first scene.
	static GameScript GameScene(int potPercent = 0)
	{
		// Boot first, so the kept boot object with the data tables exists before any game script
		// starts.
		Scene.Boot();
		// The gold prefab is worth 5 per pickup and the gem 1, with Gem_true marking it as a gem.
		GameObject gold = Prefab("Gold", "Gold"), gem = Prefab("Gem", "Gem"), potion = Prefab("Potion");
		Scene.Add<Gold_mag>(gold, g => g.GoldNum = 5);
		Scene.Add<Gold_mag>(gem, g => { g.GoldNum = 1; g.Gem_true = true; });
		Scene.Add<Item_Potion>(potion);
		// Four scrolls whose rarity equals their index, 0 to 3.
		GameObject[] scrolls = Enumerable.Range(0, 4).Select(i => { GameObject s = Prefab("Scroll" + i); Scene.Add<Item_Scroll>(s, x => x.Scroll_Rare = i); return s; }).ToArray();
		Scene.Build<ItemManager>("ItemManager", m => { m.ItemOb = new[] { gold, potion, gem }; m.ScrollOb = scrolls; });
		Scene.Build<EffectManager_Game>("Effects", m =>
		{
			Scene.Add<AudioSource>(m.gameObject);
			// Nine damage-text effects that remove themselves after one second; the hit test reads
			// the copy of Effect1.
			m.Effectob = Enumerable.Range(0, 9).Select(i => Scene.Prefab<Text_Damage>("Effect" + i, t => Scene.Add<Des_Second>(t.gameObject, d => d.Des_Time = 1f)).gameObject).ToArray();
			// 29 skill objects; the skill test later swaps indices 11 and 19 for heal and undead
			// effects.
			m.Skillob = Enumerable.Range(0, 29).Select(i => { GameObject s = Prefab("Skill" + i); Scene.Add<SkillOb>(s, x => { x.DesTime = 2f; x.AddedDamage = 1f; }); return s; }).ToArray();
			m.S_Skillob = Enumerable.Range(0, 3).Select(i => { GameObject s = Prefab("WeaponSkill" + i); Scene.Add<SkillOb>(s, x => { x.DesTime = 2f; x.WeaponSkill = true; }); return s; }).ToArray();
			m.SFXOb = new AudioClip[3];
		});
		Scene.Build<EffectManager2_Game>("Effects2", m => { Scene.Add<AudioSource>(m.gameObject); m.SFXOb2 = new AudioClip[2]; });
		Scene.Build<InGameBgm>("Bgm", b => b.thisaudio = Scene.Add<AudioSource>(b.gameObject));
		// The player is built inactive so that its nine skins get Animators and its attack trigger
		// gets its script before the player is switched on.
		PlayerMoveScript player = Scene.Build<PlayerMoveScript>("Player", p =>
		{
			p.tag = "Player";
			p.Bimob = Shot("Shot", Bimob.BulletCase.NORMAL);
			p.Efob = Host.Prefab("SkillFx");
			p.PlayerSkin = new GameObject[9];
			p.gameObject.AddComponent<Rigidbody2D>(); p.gameObject.AddComponent<Collider2D>(); p.gameObject.AddComponent<AudioSource>();
			p.gameObject.AddComponent<PlayerEndCollider>(); p.gameObject.AddComponent<Player_Item>();
		}, false);
		foreach (GameObject skin in player.PlayerSkin) skin.AddComponent<Animator>();
		Scene.Add<Attack_Trigger>(player.AttackTrigger);
		Scene.Activate(player.gameObject);
		Scene.Build<Item_Box>("ItemBox", b => { b.tag = "Itembox"; Scene.Add<AudioSource>(b.gameObject); Scene.Add<Collider2D>(b.gameObject); });
		// These anchors are found by name; the undead effect is expected to end up parented to
		// Player_Skill_Pos.
		new GameObject("GoldFormPos");
		new GameObject("Player_Skill_Pos");
		GameScript game = Scene.Build<GameScript>("Game", g => g.Sprite_Star = new UISprite[3]);
		// Pots form a chain: breaking Pot gives 2 gold, always a gem, and spawns Pot2, which gives
		// 1 gold and is destroyed.
		GameObject pot = Prefab("Pot", "Pot"), lastPot = Prefab("Pot2", "Pot");
		Scene.Add<Item_Pot>(lastPot, x => { x.GetGold = 1; x.DestoryThis = true; });
		Scene.Add<Item_Pot>(pot, x => { x.GetGold = 2; x.NextPot = lastPot; x.GemPersent = 100; });
		// Slot 0 is null because the stage number indexes the array and the tests play stage 1.
		Scene.Build<Monster_Generate>("Monsters", m => m.MonsterClass = new[] { null, new Monster_Generate.StageMonster { LV = 1, MonsterOb = new[] { Enemy().gameObject } } });
		Scene.Build<Map_Generate>("Map", m =>
		{
			// With potPercent 100, every tile gets a pot (10 on this 10-tile map); the default 0
			// spawns none.
			m.MaxStage = 50; m.PotPersent = potPercent;
			m.MapClass = new[] { null, new Map_Generate.StageMap { Map_Size = 10 } };
			m.TileOb = new[] { Host.Prefab("Tile") }; m.BgOb = new[] { Host.Prefab("Bg") };
			m.FlagOb = Prefab("Flag", "Flag");
			m.PotOb = new[] { pot, pot, pot, pot, pot }; m.LentonOb = new GameObject[5];
		});
		Scene.Build<MobileControll_Move>("Controls");
		Scene.Build<UnityAds_InGame>("Ads", a => { a.GiveGold = 100; a.PersentAD = 50; });
		Scene.Build<FullAD_InGame_LORVOMEX>("FullAd");
		// One frame runs the start-up of everything built above.
		Host.Frame();
		return game;
	}

	static Enemy_Normal FirstEnemy() { return GameObject.Find("Enemy(Clone)").GetComponent<Enemy_Normal>(); }

	/// <summary>
	/// Returns null when no clone exists, so tests can assert that something has not spawned yet.
	/// </summary>
	static T Clone<T>(string name) where T : Component { GameObject go = GameObject.Find(name + "(Clone)"); return go == null ? null : go.GetComponent<T>(); }

	[Fact]
	public void StageIsFoughtLootedAndCleared()
	{
		// Signing in first lets the clear post its score and achievement to the recorded services.
		Prime31.PlayGameServices.authenticate();
		PlayerPrefs.SetInt("Stage", 1);
		PlayerPrefs.SetInt("autoplay", 1);
		// A fixed roll of 50 makes the random draws during the stage repeatable.
		UnityEngine.Random.Source = new Scene.Roll(50);
		GameScript game = GameScene();
		Enemy_Normal enemy = FirstEnemy();
		float start = Player.transform.position.x;
		// With autoplay on, the player walks right on its own.
		Host.Frames(10);
		Assert.True(Player.transform.position.x > start);

		Scene.Touch(Player.AttackTrigger.GetComponent<Attack_Trigger>(), enemy);
		// Waits past the attack delay so the player's shot exists before it is touched against the
		// enemy.
		Host.Wait(0.36f);
		Bimob shot = Clone<Bimob>("Shot");
		Assert.Equal(Player.DAMAGE, shot.Damage);
		Scene.Touch(shot, enemy);
		Assert.Equal("" + Player.DAMAGE, Clone<Text_Damage>("Effect1").Label_Text.text);
		Assert.True(enemy.Hpbar.transform.localScale.x < 1f);
		// Three hits are enough to kill this enemy at the default difficulty.
		Scene.Touch(Clone<Bimob>("Shot"), enemy);
		Scene.Touch(Clone<Bimob>("Shot"), enemy);
		Host.Frame();
		Assert.Equal(Enemy_Normal.PLAYER_STATE.DEATH, enemy.Player_state);
		Assert.Contains("death", enemy.EnemyAni.triggers);
		Assert.False(enemy.GetComponent<Collider2D>().enabled);
		Gold_mag[] golds = World.Objects.Where(o => o.name == "Gold(Clone)").Select(o => o.GetComponent<Gold_mag>()).ToArray();
		// Gold_Num 3 drops three gold pickups.
		Assert.Equal(3, golds.Length);
		Host.Wait(3.05f);
		// About three seconds after dropping, the gold turns magnetic.
		Assert.True(golds.All(g => g.magnet));
		foreach (Gold_mag g in golds) Scene.Touch(g, GameObject.Find("ItemBox").GetComponent<Item_Box>());
		Scene.Touch(Player, Clone<Item_Potion>("Potion"));
		Host.Frame();
		// Three pickups worth 5 each add up to 15 gold.
		Assert.Equal(15, game.GETGOLD);
		Assert.Equal(1, Player.POTION);
		Host.Wait(2f);
		Assert.True(enemy == null);

		Scene.Touch(Player, GameObject.Find("Flag(Clone)").transform);
		// Touching the flag starts the clear with state 8; after the 3-second delay plus a frame,
		// the state is 10.
		Assert.Equal(8, GameScript.Game_State);
		Host.Wait(3.05f);
		Host.Frame();

		Assert.Equal(10, GameScript.Game_State);
		Assert.True(game.UI_CLEAR.activeSelf && game.UI_BTN_NEXT.activeSelf && !game.UI_NORMAL.activeSelf);
		// Reloading the save shows that the clear was written: gold 15, stage 1 cleared, and three
		// stars at full HP, whereas later tests end at half HP with two.
		DataManager.Instance.LoadData();
		Assert.Equal(15, Data.gold);
		Assert.Equal(1, Data.ClearStage);
		Assert.Equal(3, Data.stageClear[1]);
		Assert.Equal(new[] { "star_full", "star_full", "star_full" }, game.Sprite_Star.Select(s => s.spriteName));
		Assert.Equal(new[] { "15", "DUNGEON 1F CLEAR" }, new[] { game.Label_GetGold.text, game.Label_ClearStage.text });
		Assert.True(Recorded("PlayGameServices submitScore BOARD_NORMAL 1"));
		Assert.True(Recorded("PlayGameServices unlockAchievement ACHIEVE_4"));
		Assert.True(Recorded("Adbrix retention SC1") && Recorded("Adbrix retention SN1 NOR_STAGE"));
		// The stage music is muted once the clear screen shows.
		Assert.True(InGameBgm.instance.thisaudio.mute);
	}

	[Fact]
	public void StartSetsThePlayerTheMapAndTheMonsters()
	{
		PlayerPrefs.SetInt("Stage", 1);
		// Difficulty 2 shows as HELL in red; Character 2 turns on skin 2 and uses skill sprites
		// S3, S11 and S19.
		PlayerPrefs.SetInt("difficult", 2);
		PlayerPrefs.SetInt("Character", 2);
		Data.Sword_Index[0] = 9; Data.player_potion = 2; Data.Artifact_Inven[0] = 1;
		DataManager.Instance.SaveData();
		GameScript game = GameScene(100);
		Host.Frame();

		float[] stats = DataBaseScript.instance.PlayerAbilityGet();
		float[] items = DataBaseScript.instance.DataGetArtipackMix();
		Assert.Equal(new[] { "Dungeon 1F", "HELL", "2" }, new[] { game.Label_DungeonNum.text, game.Label_Difficult.text, game.Label_Potion.text });
		Assert.Equal(Color.red, game.Label_Difficult.color);
		// Max HP is the base stat plus a truncated percentage bonus from the artifact mix in
		// items[0].
		Assert.Equal((int)stats[2] + (int)(stats[2] * items[0] / 100), Player.HP);
		// Sword index 9 gives these stats; its 0.8 attack speed matches the weapon table that the
		// boot test reads.
		Assert.Equal(new[] { 80, 10, 3 }, new[] { Player.DAMAGE, Player.CRITICAL, Player.WeaponTYPE });
		Assert.Equal(0.8f, Player.AT_SPEED);
		Assert.True(Player.PlayerSkin[2].activeSelf && !Player.PlayerSkin[0].activeSelf);
		Assert.Equal(new[] { "S3", "S11", "S19" }, Player.SkillSprite.Take(3).Select(s => s.spriteName));
		Assert.Equal(new[] { 5f, 10f, 10f, 1.5f }, Player.ColdTime);
		Assert.Equal(1f, game.Bar_Hp.value);

		// Ten map tiles plus five more, and a pot on each of the 10 tiles because potPercent is
		// 100.
		Assert.Equal(10 + 5, World.Objects.Count(o => o.name == "Tile(Clone)"));
		Assert.Equal(10, World.Objects.Count(o => o.name == "Pot(Clone)"));
		// The flag stands at -1.24 + 8 × 0.24 = 0.68.
		Assert.Equal(-1.24f + 8 * 0.24f, GameObject.Find("Flag(Clone)").transform.position.x, 3);
		Enemy_Normal enemy = FirstEnemy();
		Assert.Equal(1, enemy.LV);
		// On HELL an enemy of LV 1 is labelled LV.31, and its HP grows by half of its base per
		// shown level: 20 + (int)(20 × 0.5 × 31) = 330.
		Assert.Equal("LV.31", enemy.Label_Text.text);
		Assert.Equal(20 + (int)(20 * 0.5f * 31), enemy.HP);
	}

	[Fact]
	public void MovingByAutoByTwoTimesAndByTouch()
	{
		PlayerPrefs.SetInt("Stage", 1);
		GameScript game = GameScene();
		// Auto toggles the autoplay preference and its UI; 2x sets the time scale to 1.5 and the
		// fastplay preference, and pressing both again brings the scale back to 1.
		Scene.Press(Player, "toauto");
		Assert.Equal(1, PlayerPrefs.GetInt("autoplay"));
		Assert.True(game.UI_AUTOUI.activeSelf);
		Scene.Press(Player, "to2x");
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("fastplay"));
		Scene.Press(Player, "to2x");
		Scene.Press(Player, "toauto");
		Assert.Equal(1f, Time.timeScale);

		// Holding the mouse at 60% of the width moves the player right and faces it right (scale x
		// = 1); at 20% it turns to face left (scale x = -1).
		Host.MousePosition = new Vector3(Screen.width * 0.6f, 100f, 0f);
		Host.MouseDown.Add(0);
		Host.Frame();
		float x = Player.transform.position.x;
		Host.Frame();
		Assert.True(Player.transform.position.x > x);
		Assert.Equal(1f, Player.PlayerOb.transform.localScale.x);
		Host.MousePosition = new Vector3(Screen.width * 0.2f, 100f, 0f);
		Host.Frames(2);
		Assert.Equal(-1f, Player.PlayerOb.transform.localScale.x);
		// After release, the position stays the same from one frame to the next.
		Host.MouseUp.Add(0);
		Host.Frame();
		x = Player.transform.position.x;
		Host.Frame();
		Assert.Equal(x, Player.transform.position.x);
	}

	[Fact]
	public void EnemyApproachesAttacksAndHitsThroughDefense()
	{
		PlayerPrefs.SetInt("Stage", 1);
		GameScene();
		Enemy_Normal enemy = FirstEnemy();
		Assert.Equal(Enemy_Normal.PLAYER_STATE.IDLE, enemy.Player_state);
		// Putting the player on the enemy brings it into its activation range, so it switches from
		// IDLE to MOVE.
		Player.transform.position = enemy.transform.position;
		Host.Frame();
		Assert.Equal(Enemy_Normal.PLAYER_STATE.MOVE, enemy.Player_state);

		Scene.Touch(enemy.AttackTrigger.GetComponent<Attack_Trigger_Enemy>(), Player);
		// The trigger switches off while the attack runs; the shot appears after 0.46 s and the
		// trigger is back on about 0.6 s later.
		Assert.False(enemy.AttackTrigger.activeSelf);
		Host.Wait(0.46f);
		Bimob shot = Clone<Bimob>("EnemyShot");
		int hp = Player.HP;
		Scene.Touch(shot, Player);
		// Damage is cut by defense and truncated: with DEFENSE 25 the hit is (int)(30 × 100 / 150)
		// = 20.
		Assert.Equal(hp - (int)(enemy.DAMAGE * (100f / (100 + 2 * Player.DEFENSE))), Player.HP);
		Host.Wait(0.6f);
		Assert.True(enemy.AttackTrigger.activeSelf);

		// A knockback bullet takes its own damage off the enemy and pushes it with a force of 70
		// along x.
		Bimob knock = Scene.Build<Bimob>("Knock", b => { b.BC = Bimob.BulletCase.KNOCKBACK; b.Damage = 5; });
		int enemyHp = enemy.HP;
		Scene.Touch(knock, enemy);
		Assert.Equal(enemyHp - 5, enemy.HP);
		Assert.Equal(70f, enemy.GetComponent<Rigidbody2D>().force.x);

		// While UNDEAD, an enemy shot leaves HP where the earlier hit put it.
		Player.UNDEAD = true;
		Scene.Touch(Enemy().Bimob.GetComponent<Bimob>(), Player);
		Assert.Equal(hp - (int)(enemy.DAMAGE * (100f / (100 + 2 * Player.DEFENSE))), Player.HP);
	}

	[Fact]
	public void SkillsWaitForTheirCooldownAndThePotionHeals()
	{
		PlayerPrefs.SetInt("Stage", 1);
		PlayerPrefs.SetInt("Character", 2);
		Data.player_potion = 1;
		DataManager.Instance.SaveData();
		GameScene();
		GameObject heal = Host.Prefab("Heal");
		// Index 11 (the HEAL object) restores 40 HP and index 19 (the UNDEAD object) lasts one
		// second; these replace the skill objects that character 2's skills 2 and 3 spawn.
		Scene.Add<SkillOb_Etc>(heal, h => { h.This_Skill_type = SkillOb_Etc.SKILL_TYPE.HEAL; h.Skill_Value = 40; h.DesTime = 1f; });
		GameObject undead = Host.Prefab("Undead");
		Scene.Add<SkillOb_Etc>(undead, h => { h.This_Skill_type = SkillOb_Etc.SKILL_TYPE.UNDEAD; h.DesTime = 1f; });
		EffectManager_Game.instance.Skillob[11] = heal;
		EffectManager_Game.instance.Skillob[19] = undead;

		// Skills start on cooldown, so the first press spawns nothing; at about 5.05 s the
		// 5-second cooldown of skill 1 is full and it fires a double-damage shot.
		Scene.Press(Player, "skill1");
		Host.Wait(0.35f);
		Assert.Null(Clone<SkillOb>("Skill3"));
		Host.Wait(4.7f);
		Assert.Equal(1f, Player.SkillSprite[0].fillAmount, 1);
		Scene.Press(Player, "skill1");
		Host.Wait(0.35f);
		Assert.Equal(Player.DAMAGE * 2, Clone<SkillOb>("Skill3").Damage);
		Assert.True(Player.SkillSprite[0].fillAmount < 0.2f);

		Player.HP = 10;
		// At 0.35 + 4.7 + 0.35 + 5.1 = 10.5 s from the start, the 10-second cooldown of skill 2
		// has passed, and healing 40 takes HP from 10 to 50.
		Host.Wait(5.1f);
		Scene.Press(Player, "skill2");
		Host.Wait(0.4f);
		Assert.Equal(50, Player.HP);
		Scene.Press(Player, "skill3");
		Host.Wait(0.4f);
		Assert.True(Player.UNDEAD);
		// A hit equal to the full HP leaves HP at 50 and the player alive while undead; the effect
		// ends after its one-second life.
		Scene.Press(Player, "Hit", Player.HP);
		Assert.Equal(50, Player.HP);
		Assert.NotEqual(PlayerMoveScript.PLAYER_STATE.DEATH, Player.Player_state);
		Assert.Same(GameObject.Find("Player_Skill_Pos").transform, Clone<SkillOb_Etc>("Undead").transform.parent);
		Host.Wait(1.1f);
		Assert.False(Player.UNDEAD);

		// Skill 4 drinks the one potion, with no wait.
		Scene.Press(Player, "skill4");
		Assert.Equal(50 + Player.POTION_HEALING, Player.HP);
		Assert.Equal(0, Player.POTION);
	}

	[Fact]
	public void TapsBreakPotsAndDrawLootAndScrollsAreCollected()
	{
		PlayerPrefs.SetInt("Stage", 1);
		GameScript game = GameScene(100);
		GameObject pot = GameObject.Find("Pot(Clone)");
		// Tapping a pot breaks it at once into 2 gold, a gem (GemPersent 100) and the next pot.
		Host.Tap(pot.transform.position);
		Assert.True(pot == null);
		Assert.Equal(2, World.Objects.Count(o => o.name == "Gold(Clone)"));
		Assert.Single(World.Objects, o => o.name == "Gem(Clone)");
		Assert.Single(World.Objects, o => o.name == "Pot2(Clone)");

		Gold_mag gem = Clone<Gold_mag>("Gem");
		// Tapping only draws the tapped pickup: the gem turns magnetic and kinematic, while the
		// gold stays put.
		Host.Tap(gem.transform.position);
		Assert.True(gem.magnet && gem.GetComponent<Rigidbody2D>().isKinematic);
		Assert.DoesNotContain(World.Objects, o => o.name == "Gold(Clone)" && o.GetComponent<Gold_mag>().magnet);
		Scene.Touch(gem, GameObject.Find("ItemBox").transform);
		Assert.Equal(1, game.GETGEM);

		// A touched scroll is counted by its rarity, so rarity 2 adds to GET_SCROLL[2].
		Scene.Touch(Player, Scene.Prefab<Item_Scroll>("Scroll", s => s.Scroll_Rare = 2).gameObject.AddComponent<Collider2D>());
		Assert.Equal(1, game.GET_SCROLL[2]);
	}

	[Fact]
	public void GameOverKeepsTheLootWithinTheCap()
	{
		PlayerPrefs.SetInt("Stage", 1);
		GameScript game = GameScene();
		game.GETGOLD = 100; game.GETGEM = 2;
		// A hit equal to the full HP kills the player and starts the same state-8 delay as a
		// clear, which ends on the game-over screen.
		Scene.Press(Player, "Hit", Player.HP);
		Assert.Equal(PlayerMoveScript.PLAYER_STATE.DEATH, Player.Player_state);
		Assert.Equal(8, GameScript.Game_State);
		Host.Wait(3.05f);
		Host.Frame();
		Assert.True(game.UI_OVER.activeSelf);
		DataManager.Instance.LoadData();
		// Loot gathered before death is still saved.
		Assert.Equal(new[] { 100, 2 }, new[] { Data.gold, Data.gem });
		Assert.True(Recorded("Adbrix retention SF1"));
		Host.PressKey(KeyCode.Escape);
		// Escape on the game-over screen goes to the lobby loader.
		Assert.Equal("9_Loading_tolobby", Application.loadedLevelName);

		Host.Reset();
		PlayerPrefs.SetInt("Stage", 1);
		game = GameScene();
		// Gold one above MaxGetGold is not banked, so saved gold stays 0, yet the clear still
		// records two stars at half HP.
		game.GETGOLD = DataBaseScript.instance.MaxGetGold + 1;
		Player.HP = Player.Max_HP / 2;
		Scene.Touch(Player, GameObject.Find("Flag(Clone)").transform);
		Host.Wait(3.05f);
		Host.Frame();
		DataManager.Instance.LoadData();
		Assert.Equal(0, Data.gold);
		Assert.Equal(2, Data.stageClear[1]);
	}

	/// <summary>
	/// Clears the stage: touch the flag, wait out the 3-second delay and one frame, then reload the
	/// save so Data shows what was written.
	/// </summary>
	static void ReachTheFlag()
	{
		Scene.Touch(Player, GameObject.Find("Flag(Clone)").transform);
		Host.Wait(3.05f);
		Host.Frame();
		DataManager.Instance.LoadData();
	}

	[Fact]
	public void ClearsKeepTheBestNormalStarsAndPayTheEventBonusInTheEventOnly()
	{
		PlayerPrefs.SetInt("Stage", 1);
		PlayerPrefs.SetInt("EVENT1", 1);
		// Stage 1 already holds three stars; a two-star clear must not lower that best.
		Data.stageClear[1] = 3;
		DataManager.Instance.SaveData();
		GameScript game = GameScene();
		game.GETGOLD = 100;
		Player.HP = Player.Max_HP / 2;
		ReachTheFlag();
		// During the event, 100 collected gold is saved as 150, and the event panel shows.
		Assert.Equal(new[] { 150, 3 }, new[] { Data.gold, Data.stageClear[1] });
		Assert.True(game.Ob_Event.activeSelf);
		Assert.Equal(2, game.Sprite_Star.Count(s => s.spriteName == "star_full"));

		Host.Reset();
		PlayerPrefs.SetInt("Stage", 1);
		// After the reset, a clear at difficulty 1 is written to eventClear[1] and leaves
		// stageClear[1] at 0.
		PlayerPrefs.SetInt("difficult", 1);
		GameScene();
		ReachTheFlag();
		Assert.Equal(new[] { 0, 1 }, new[] { Data.stageClear[1], Data.eventClear[1] });
	}

	[Fact]
	public void PauseAndResume()
	{
		PlayerPrefs.SetInt("Stage", 1);
		PlayerPrefs.SetInt("fastplay", 1);
		GameScript game = GameScene();
		// Escape pauses with state 1 and time scale 0; a second escape resumes at 1.5 because
		// fastplay is set, and an application pause pauses again.
		Host.PressKey(KeyCode.Escape);
		Assert.Equal(1, GameScript.Game_State);
		Assert.Equal(0f, Time.timeScale);
		Host.Frame();
		Assert.True(game.UI_PAUSE.activeSelf && !game.UI_NORMAL.activeSelf);
		Host.PressKey(KeyCode.Escape);
		Assert.Equal(0, GameScript.Game_State);
		Assert.Equal(1.5f, Time.timeScale);
		Scene.Press(game, "OnApplicationPause", true);
		Assert.Equal(1, GameScript.Game_State);
	}

	[Fact]
	public void ExitsSaveThePotionsShowTheAdAndLoad()
	{
		// Each exit button is paired with the scene it must load; every exit saves the potions and
		// shows an interstitial, but only tonext moves Stage on to 2.
		string[,] exits = { { "tonext", "8_Loading_togame" }, { "torestart", "8_Loading_togame" }, { "tomain", "9_Loading_tolobby" }, { "toshop", "5_Weapon" } };
		for (int i = 0; i < 4; i++)
		{
			Host.Reset();
			PlayerPrefs.SetInt("Stage", 1);
			GameScript game = GameScene();
			Player.POTION = 3;
			Scene.Press(game, exits[i, 0]);
			Assert.Equal(exits[i, 1], Application.loadedLevelName);
			DataManager.Instance.LoadData();
			Assert.Equal(3, Data.player_potion);
			Assert.True(Recorded("AdMob displayInterstitial"));
			Assert.Equal(exits[i, 0] == "tonext" ? 2 : 1, PlayerPrefs.GetInt("Stage"));
		}
		// After these exits, the bgm preference reads 0.
		Assert.Equal(0, PlayerPrefs.GetInt("bgm"));
	}

	[Fact]
	public void RewardedVideoPaysGoldByWeaponRarityOnce()
	{
		PlayerPrefs.SetInt("Stage", 1);
		// Sword 5 sets the video reward at 300 gold.
		Data.Sword_Index[0] = 5;
		DataManager.Instance.SaveData();
		// With PersentAD 50, a roll of 50 shows the free-gold offer and a roll of 51 hides it.
		UnityEngine.Random.Source = new Scene.Roll(50);
		GameScene();
		UnityAds_InGame ads = GameObject.Find("Ads").GetComponent<UnityAds_InGame>();
		Host.Frame();
		Assert.Equal("+300", ads.Label_GemNum.text);
		Assert.True(ads.FREEGOLDOB.activeSelf);
		// Watching pays the 300 at once and hides the button, so it cannot be claimed twice.
		Scene.Press(ads, "ViewViedeo");
		Assert.Equal(300, Data.gold);
		Assert.False(ads.FREEGOLBTN.activeSelf);

		Host.Reset();
		PlayerPrefs.SetInt("Stage", 1);
		UnityEngine.Random.Source = new Scene.Roll(51);
		GameScene();
		Assert.False(GameObject.Find("Ads").GetComponent<UnityAds_InGame>().FREEGOLDOB.activeSelf);
	}

	[Fact]
	public void SoundAndProgressHelpers()
	{
		PlayerPrefs.SetInt("Stage", 1);
		PlayerPrefs.SetInt("effectoff", 1);
		PlayerPrefs.SetInt("bgmoff", 1);
		GameScene();
		// With bgmoff set, the music still plays but muted; with effectoff set, an effect source
		// is muted.
		Assert.True(InGameBgm.instance.thisaudio.mute && InGameBgm.instance.thisaudio.isPlaying);
		GameObject sound = Scene.Object("Sound");
		AudioSource source = Scene.Add<AudioSource>(sound);
		Scene.Add<EFFECT_GAME>(sound);
		Scene.Activate(sound);
		Assert.True(source.mute);
		PlayerPrefs.SetInt("effectoff", 0);
		// With effects back on, a skill sound plays one shot on the second effect manager's
		// source.
		Scene.Build<SFX_Skill>("Sfx", s => s.SFXNUM = 1);
		Assert.Single(EffectManager2_Game.instance.GetComponent<AudioSource>().oneShots);

		// The map's head marker follows the player's x position.
		Player.transform.position = new Vector3(0.5f, 0f, 0f);
		Host.Frame();
		Assert.True(Map_Generate.instance.Sprite_Head.transform.localPosition.x > 0f);
	}
}
