/*
 * Tests for the weapon inventory, armour upgrades, weapon draws, item shop tabs, potions, scroll
 * trades and the gem mine. The helpers Inventory, WeaponScene, ShopScene and MineScene seed saved
 * data or assemble a scene. Tests save Data before building, so components start from it, and call
 * DataManager.Instance.LoadData() after a press to read back what the component saved. A
 * Sword_Index value of 0 marks an empty slot. Random draws are checked only by rarity ranges, and
 * the time-based locks and animations are advanced with Host.Wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Weapon and shop jobs.
public class WeaponTests : JobTest
{
	/// <summary>
	/// The given ids go into the first slots in order and are saved. Slots past the list keep their
	/// current values.
	/// </summary>
	static void Inventory(params int[] weapons)
	{
		for (int i = 0; i < weapons.Length; i++) Data.Sword_Index[i] = weapons[i];
		DataManager.Instance.SaveData();
	}

	// 5_Weapon as the scene holds it.
	static Weapon_Script WeaponScene()
	{
		Scene.Boot();
		// The draw prefab is marked as used on the weapon screen, and its object is handed to the
		// weapon script as WEAPONDRAWOB.
		Draw_Weapon draw = Scene.Prefab<Draw_Weapon>("WEAPONDRAWOB", d => d.inweaponscene = true);
		// The ability panel is built inactive with seven labels and activated only after the
		// weapon script exists. Label 2 is read after armour upgrades.
		PlayerAbility_Set ability = Scene.Build<PlayerAbility_Set>("ALLABILITYOB", a => a.Label_Abilty = new UILabel[7], false);
		// Sixty inventory sprites and icons, one for each Sword_Index slot the tests use (0 to
		// 59).
		Scene.Build<Weapon_Database>("Database", d => { d.InvenSprite = new UISprite[60]; d.InvenSwordIcon = new UISprite[60]; });
		Weapon_Script weapon = Scene.Build<Weapon_Script>("Weapon", w =>
		{
			// The upgrade cap is 10. The arrays are sized for five inventory pages, three tabs and
			// eight armour pieces.
			w.weapon_upgrade_max = 10;
			w.UI_S_INVEN = new GameObject[5];
			w.SPRITE_TOPBTN = new UISprite[3];
			w.Sprite_AmmoSelect = new UISprite[8];
			w.FX_UPGRADE_ARMOR = new ParticleSystem[8];
			w.Max_SpriteImg = new[] { 6, 6, 6, 6, 6, 6, 6, 6 };
			w.WEAPONDRAWOB = draw.gameObject;
			w.ALLABILITYOB = ability.gameObject;
		});
		Scene.Activate(ability.gameObject);
		Host.Frame();
		return weapon;
	}

	// Weapon screen
	[Fact]
	public void WeaponScreenShowsSlotZeroAndEquipsTheChosenOne()
	{
		Inventory(1, 9, 4, 6);
		Data.Sword_Plus[1] = 2;
		DataManager.Instance.SaveData();
		Weapon_Script w = WeaponScene();

		// Slot 0 is shown by default, and because it is the equipped one, the select and sell
		// buttons are hidden.
		Assert.Equal(new[] { "Short Sword", "+0", "10", "1", "10", "100", "30", "WS001" },
			new[] { w.Label_S_Name.text, w.Label_S_Plus.text, w.Label_S_Damage.text, w.Label_S_Atspeed.text, w.Label_S_Dps.text, w.Label_S_U_Price.text, w.Label_S_S_Price.text, w.Sprite_S_Img.spriteName });
		Assert.Equal(new[] { "star_full", "star_empty", "star_empty", "star_empty", "star_empty" }, w.Sprite_S_Star.Select(s => s.spriteName));
		Assert.Equal(Text(49), w.Label_S_Sp.text);
		Assert.Equal(Color.white, w.Label_S_Sp.color);
		Assert.True(w.UI_S_SELECTED.activeSelf && !w.BTN_S_SELECT.activeSelf && !w.BTN_S_SELL.activeSelf);
		// The empty fifth slot shows the WS000 icon.
		Assert.Equal(new[] { "WS001", "WS009", "WS004", "WS006", "WS000" }, Weapon_Database.instance.InvenSwordIcon.Take(5).Select(s => s.spriteName));

		// Selecting slot 1 shows weapon 9 at +2 with its own upgrade and sell prices, marks its
		// inventory sprite green and brings back the select and sell buttons.
		Scene.Press(w, "SelectSword_Btn", 1);
		Assert.Equal(new[] { "Dragon Blade", "+2", "WS009", "900", "3230" }, new[] { w.Label_S_Name.text, w.Label_S_Plus.text, w.Sprite_S_Img.spriteName, w.Label_S_U_Price.text, w.Label_S_S_Price.text });
		Assert.Equal(Color.green, Weapon_Database.instance.InvenSprite[1].color);
		Assert.True(w.BTN_S_SELECT.activeSelf && w.BTN_S_SELL.activeSelf && !w.UI_S_SELECTED.activeSelf);
		Scene.Press(w, "SelectSword_Btn", 2);
		Assert.Equal(Color.yellow, w.Label_S_Sp.color);
		Scene.Press(w, "SelectSword_Btn", 7);
		Assert.Equal("Fire Axe", w.Label_S_Name.text);

		// After SetInvenArray the saved order is 4, 1, 9, 6, 0. Weapon 4 from slot 2 moves to the
		// front, the others shift down one, and the +2 follows weapon 9 into slot 2.
		Scene.Press(w, "SetInvenArray");
		DataManager.Instance.LoadData();
		Assert.Equal(new[] { 4, 1, 9, 6, 0 }, Data.Sword_Index.Take(5));
		Assert.Equal(new[] { 0, 0, 2, 0, 0 }, Data.Sword_Plus.Take(5));
		Assert.Equal("Fire Axe", w.Label_S_Name.text);
	}

	[Fact]
	public void SellAndBreakCloseTheGap()
	{
		Inventory(1, 9, 4, 6);
		Weapon_Script w = WeaponScene();
		Scene.Press(w, "SelectSword_Btn", 2);
		// tosell opens the sell popup and hides the main panel.
		Scene.Press(w, "tosell");
		Assert.True(w.UI_POPUP_SELL.activeSelf && !w.UI_ALL.activeSelf);

		// Selling slot 2 (weapon 4) pays 230 gold and closes the gap, turning 1, 9, 4, 6 into 1,
		// 9, 6, 0.
		Scene.Press(w, "SellItem");
		DataManager.Instance.LoadData();
		Assert.Equal(230, Data.gold);
		Assert.Equal(new[] { 1, 9, 6, 0 }, Data.Sword_Index.Take(4));
		Assert.Equal("GET 230 GOLD", Scene.Message());
		Assert.False(w.UI_POPUP_SELL.activeSelf);

		Scene.Press(w, "SelectSword_Btn", 1);
		// Breaking slot 1 (now weapon 9) pays random key counts, 10 to 29 silver and 3 to 9 gold,
		// and closes the slot the same way.
		Scene.Press(w, "tobreak");
		DataManager.Instance.LoadData();
		Assert.InRange(Data.s_key, 10, 29);
		Assert.InRange(Data.g_key, 3, 9);
		Assert.Equal(new[] { 1, 6, 0 }, Data.Sword_Index.Take(3));

		Scene.Press(w, "tosell");
		Scene.Press(w, "tox");
		Assert.False(w.UI_POPUP_SELL.activeSelf);
	}

	[Fact]
	public void UpgradePaysOnceALockAndStopsAtTheMax()
	{
		Prime31.PlayGameServices.authenticate();
		Inventory(3);
		Data.Sword_Plus[0] = 4;
		Data.gold = 10000;
		DataManager.Instance.SaveData();
		Weapon_Script w = WeaponScene();

		// Two quick presses charge only once. At +4 the cost is 200 + 16*2*20 = 840, leaving 9160
		// gold, and the effect plays once. The success message appears only after about a second.
		Scene.Press(w, "toupgrade_sword");
		Scene.Press(w, "toupgrade_sword");
		DataManager.Instance.LoadData();
		Assert.Equal(10000 - (200 + 16 * 2 * 20), Data.gold);
		Assert.Equal(5, Data.Sword_Plus[0]);
		Assert.Equal("+5", w.Label_S_Plus.text);
		Assert.True(Recorded("PlayGameServices unlockAchievement ACHIEVEMENT_ID_11"));
		Assert.Equal(1, w.FX_UPGRADE.plays);
		Assert.Null(Scene.Message());
		Host.Wait(1.05f);
		Assert.Equal(Text(287), Scene.Message());
		// The next price shown, at +5, is 200 + 25*2*20 = 1200.
		Assert.Equal((200 + 25 * 2 * 20).ToString(), w.Label_S_U_Price.text);

		// From +9, one upgrade reaches the cap of 10 and swaps in the max button.
		Data.Sword_Plus[0] = 9;
		DataManager.Instance.SaveData();
		Scene.Press(w, "toupgrade_sword");
		Assert.True(w.BTN_S_UPGRADE_MAX.activeSelf && !w.BTN_S_UPGRADE.activeSelf);

		Data.gold = 0;
		DataManager.Instance.SaveData();
		// Waiting past the one-second lock lets the next press through. With no gold it shows
		// Text(288) and counts one failure.
		Host.Wait(1.05f);
		Scene.Press(w, "toupgrade_sword");
		Assert.Equal(Text(288), Scene.Message());
		Assert.Equal(1, Failures());
	}

	[Fact]
	public void AdvanceGivesAWeaponOfTheNextGrade()
	{
		// Weapon 5 in slot 1 is already at +10, the cap.
		Inventory(1, 5);
		Data.Sword_Plus[1] = 10;
		DataManager.Instance.SaveData();
		Weapon_Script w = WeaponScene();
		Scene.Press(w, "SelectSword_Btn", 1);

		// Advancing replaces it with a rarity-4 weapon, resets its plus to 0 and shows the new
		// name on both the draw clone and the weapon screen.
		Scene.Press(w, "toadvance");

		DataManager.Instance.LoadData();
		int got = Data.Sword_Index[1];
		Assert.Equal(4, DataTableManager.Instance.refWeapon[got].ITEM_RARITY);
		Assert.Equal(0, Data.Sword_Plus[1]);
		Draw_Weapon shown = GameObject.Find("WEAPONDRAWOB(Clone)").GetComponent<Draw_Weapon>();
		Assert.Equal(DataTableManager.Instance.refWeapon[got].ITEM_NAME, shown.Label_ItemName.text);
		Assert.Equal(DataTableManager.Instance.refWeapon[got].ITEM_NAME, w.Label_S_Name.text);
	}

	[Fact]
	public void PagesAndTabs()
	{
		Weapon_Script w = WeaponScene();
		// Pressing left on the first page counts as a failure. Five right presses reach page 5/5,
		// and the extra one adds the second failure.
		Scene.Press(w, "Btn_Left");
		Assert.Equal(1, Failures());
		for (int i = 0; i < 5; i++) Scene.Press(w, "Btn_Right");
		Assert.Equal("5/5", w.Label_Index_S.text);
		Assert.True(w.UI_S_INVEN[4].activeSelf && !w.UI_S_INVEN[0].activeSelf);
		Assert.Equal(2, Failures());

		Scene.Press(w, "tosell");
		// Switching to tab 2 shows the potion panel, also closes the open sell popup, and colours
		// only that tab green.
		Scene.Press(w, "SelectTap", 2);
		Assert.True(w.UI_POTION.activeSelf && !w.UI_WEAPON.activeSelf && !w.UI_POPUP_SELL.activeSelf);
		Assert.Equal(new[] { Color.white, Color.white, Color.green }, w.SPRITE_TOPBTN.Select(s => s.color));
	}

	[Fact]
	public void ArmourUpgradeRaisesThePieceUntilTheMax()
	{
		Data.AmmoLv[3] = 5;
		Data.gold = 100000;
		DataManager.Instance.SaveData();
		Weapon_Script w = WeaponScene();

		Scene.Press(w, "SelectAmmo", 3);
		// For piece 3 at level 5, bonus holds defence, HP and the percentage stat in its first
		// three entries and the upgrade price in the fourth. The labels below are checked against
		// it.
		float[] bonus = DataBaseScript.instance.DataGetAmmo(3, 5);
		Assert.Equal(Color.green, w.Sprite_AmmoSelect[3].color);
		Assert.Equal(Color.white, w.Sprite_AmmoSelect[0].color);
		Assert.Equal(new[] { "+5", Text(182), "+" + (int)bonus[0], "+" + (int)bonus[1], "+" + (int)bonus[2] + "%", "" + (int)bonus[3] },
			new[] { w.Label_Plus.text, w.Label_ItemName.text, w.Label_A_DF.text, w.Label_A_HP.text, w.Label_A_MF.text, w.Label_UpgradePrice.text });
		Assert.Equal(new[] { "GL006", "GL006", "AC001" }, new[] { w.Sprite_Armor1.spriteName, w.Sprite_Armor2.spriteName, w.Sprite_Armor_Array[0].spriteName });
		// Selecting piece 0 changes the second armour sprite. Piece 3 is then selected again for
		// the upgrade.
		Scene.Press(w, "SelectAmmo", 0);
		Assert.Equal("AC002", w.Sprite_Armor2.spriteName);
		Scene.Press(w, "SelectAmmo", 3);

		// The upgrade raises piece 3 from 5 to 6, charges bonus[3], plays that piece's effect and
		// refreshes ability label 2 with the colour-tag prefix.
		Scene.Press(w, "toupgrade");
		DataManager.Instance.LoadData();
		Assert.Equal(6, Data.AmmoLv[3]);
		Assert.Equal(100000 - (int)bonus[3], Data.gold);
		Assert.Equal(1, w.FX_UPGRADE_ARMOR[3].plays);
		Assert.Equal(Text(287), Scene.Message());
		Assert.Equal("[99ff00]" + (int)DataBaseScript.instance.PlayerAbilityGet()[2], w.ALLABILITYOB.GetComponent<PlayerAbility_Set>().Label_Abilty[2].text);

		// From level 19, one upgrade hides the armour upgrade button. A later press with no gold
		// still shows Text(288).
		Data.AmmoLv[3] = 19;
		DataManager.Instance.SaveData();
		Scene.Press(w, "toupgrade");
		Assert.False(w.BTN_UPGRADE_ARMOR.activeSelf);
		Data.gold = 0;
		DataManager.Instance.SaveData();
		Scene.Press(w, "toupgrade");
		Assert.Equal(Text(288), Scene.Message());
	}

	// The weapon draw tab of 11_ItemShop.
	static Weapon_Shop ShopScene()
	{
		Scene.Boot();
		// Each of the ten slot objects of the ten-draw prefab gets its own Draw_Weapon in ten-draw
		// mode.
		Draw_Weapon_10X ten = Scene.Prefab<Draw_Weapon_10X>("Draw10", d => d.WEAPONOB = new GameObject[10]);
		foreach (GameObject slot in ten.WEAPONOB) Scene.Fill(Scene.Add<Draw_Weapon>(slot, d => d.bool_10x = true));
		Weapon_Shop shop = Scene.Build<Weapon_Shop>("WeaponShop", s =>
		{
			// The prices are 100 gold, 30 gems and 250 gems for ten. MaxWeaponNum is 13.
			s.Price_Gold = 100; s.Price_Gem = 30; s.Price_Gem_10X = 250; s.MaxWeaponNum = 13;
			s.Ob_GetWeapon = Scene.Prefab<Draw_Weapon>("Draw").gameObject;
			s.Ob_GetWeapon_10x = ten.gameObject;
		});
		Host.Frame();
		return shop;
	}

	/// <summary>
	/// Finds the instance of the single-draw prefab that a draw spawns.
	/// </summary>
	static Draw_Weapon Shown() { return GameObject.Find("Draw(Clone)").GetComponent<Draw_Weapon>(); }

	// Draws
	[Fact]
	public void GoldDrawPutsANewWeaponInTheFirstFreeSlot()
	{
		Prime31.PlayGameServices.authenticate();
		Inventory(1, 2);
		Data.gold = 150;
		DataManager.Instance.SaveData();
		Weapon_Shop shop = ShopScene();

		// Two presses charge only once: 150 - 100 = 50 gold. Only slot 2, the first free slot, is
		// filled, and slot 3 stays 0.
		Scene.Press(shop, "BUY_WEAPON_GOLD");
		Scene.Press(shop, "BUY_WEAPON_GOLD");

		DataManager.Instance.LoadData();
		int got = Data.Sword_Index[2];
		RefWeapon weapon = DataTableManager.Instance.refWeapon[got];
		Assert.InRange(weapon.ITEM_RARITY, 1, 3);
		Assert.Equal(50, Data.gold);
		Assert.True(Data.Weapon_Book[got]);
		Assert.Equal(0, Data.Sword_Index[3]);
		Draw_Weapon draw = Shown();
		Assert.Equal(weapon.ITEM_NAME, draw.Label_ItemName.text);
		Assert.Equal("" + weapon.ITEM_DAMAGE, draw.Label_Dam.text);
		// The DPS label is the integer part of damage divided by attack speed.
		Assert.Equal("" + (int)(weapon.ITEM_DAMAGE / weapon.ITEM_ATSPEED), draw.Label_Dps.text);
		Assert.Equal(weapon.ITEM_RARITY, draw.Sprite_Star.Count(x => x.spriteName == "star_full"));
		// An achievement is recorded exactly when the drawn rarity is above 1.
		Assert.Equal(weapon.ITEM_RARITY > 1, Host.Records.Any(r => r.StartsWith("PlayGameServices unlockAchievement ACHIEVEMENT_ID_")));
		Assert.True(Recorded("PlayGameServices saveSnapshot UD_DNPH"));

		// About four seconds later the draw object is gone and WS_State is back to 0. With 50 gold
		// left, the next gold draw shows Text(288).
		Host.Wait(4.05f);
		Assert.True(GameObject.Find("Draw(Clone)") == null);
		Assert.Equal(0, shop.WS_State);
		Scene.Press(shop, "BUY_WEAPON_GOLD");
		Assert.Equal(Text(288), Scene.Message());
	}

	[Fact]
	public void DrawRulesForGemsScrollsAndAFullInventory()
	{
		// With ITEMFAST set to 1, a draw unlocks after 0.85 seconds in this test.
		PlayerPrefs.SetInt("ITEMFAST", 1);
		Data.gem = 30; Data.Scroll_Rare = 1;
		DataManager.Instance.SaveData();
		Weapon_Shop shop = ShopScene();
		// Scroll counts are listed in order, with the single rare scroll third.
		Assert.Equal(new[] { "0", "0", "1", "0" }, shop.Label_Scroll.Select(l => l.text));

		Scene.Press(shop, "BUY_WEAPON_GEM");
		Assert.InRange(DataTableManager.Instance.refWeapon[DataManager.Instance.gameData.Sword_Index[1]].ITEM_RARITY, 2, 5);
		// toinven does nothing while a draw is showing. The same press loads 5_Weapon once
		// WS_State is 0.
		Scene.Press(shop, "toinven");
		Assert.Equal("", Application.loadedLevelName);
		Host.Wait(0.85f);
		Assert.Equal(0, shop.WS_State);

		// A rare-scroll draw always gives rarity 3 and uses up the scroll. With none left, it
		// shows Text(293).
		Scene.Press(shop, "BUY_WEAPON_SCROLL", 2);
		Assert.Equal(3, DataTableManager.Instance.refWeapon[Data.Sword_Index[2]].ITEM_RARITY);
		Assert.Equal(0, Data.Scroll_Rare);
		Host.Wait(0.85f);
		Scene.Press(shop, "BUY_WEAPON_SCROLL", 2);
		Assert.Equal(Text(293), Scene.Message());
		Scene.Press(shop, "BUY_WEAPON_GEM");
		// No gems are left after the earlier 30-gem draw, so a gem draw shows Text(290).
		Assert.Equal(Text(290), Scene.Message());

		// With all 60 slots filled, a scroll draw shows Text(294) instead of drawing.
		for (int i = 0; i < 60; i++) Data.Sword_Index[i] = 1;
		DataManager.Instance.SaveData();
		Scene.Press(shop, "BUY_WEAPON_SCROLL", 0);
		Assert.Equal(Text(294), Scene.Message());
		Scene.Press(shop, "toinven");
		Assert.Equal("5_Weapon", Application.loadedLevelName);
	}

	[Fact]
	public void TenDrawFillsTenSlotsAndShowsThemAll()
	{
		Inventory(1, 2, 3);
		Data.gem = 250;
		DataManager.Instance.SaveData();
		Weapon_Shop shop = ShopScene();

		// Spending all 250 gems fills slots 3 to 12, each with rarity 2 to 5, and leaves slot 13
		// empty. The ten slot objects show those weapons in the same order.
		Scene.Press(shop, "BUY_WEAPON_GEM_10X");

		DataManager.Instance.LoadData();
		Assert.Equal(0, Data.gem);
		Assert.All(Data.Sword_Index.Skip(3).Take(10), id => Assert.InRange(DataTableManager.Instance.refWeapon[id].ITEM_RARITY, 2, 5));
		Assert.Equal(0, Data.Sword_Index[13]);
		Draw_Weapon_10X ten = GameObject.Find("Draw10(Clone)").GetComponent<Draw_Weapon_10X>();
		Assert.Equal(Data.Sword_Index.Skip(3).Take(10).Select(id => DataTableManager.Instance.refWeapon[id].ITEM_NAME),
			ten.WEAPONOB.Select(o => o.GetComponent<Draw_Weapon>().Label_ItemName.text));
		// WS_State is still 1 at 9.5 seconds and returns to 0 by 10.1 seconds.
		Host.Wait(9.5f);
		Assert.Equal(1, shop.WS_State);
		Host.Wait(0.6f);
		Assert.Equal(0, shop.WS_State);

		// With slot 50 also taken, the ten-draw shows Text(294) instead of drawing.
		Data.Sword_Index[50] = 1;
		Data.gem = 250;
		DataManager.Instance.SaveData();
		Scene.Press(shop, "BUY_WEAPON_GEM_10X");
		Assert.Equal(Text(294), Scene.Message());
	}

	[Fact]
	public void WatchedVideoGivesAFreeDraw()
	{
		Weapon_Shop shop = ShopScene();
		UnityAds_Cymelix2 ads = Scene.Build<UnityAds_Cymelix2>("Ads", a => a.AD_ID = "weapon-ads");
		Host.Frame();
		// The watch-video button is grey on the first frame and white from the next.
		Assert.Equal(Color.gray, ads.Sprite_WatchVideo.color);
		Host.Frame();
		Assert.Equal(Color.white, ads.Sprite_WatchVideo.color);

		// A skipped video grants nothing. A finished one shows the ad, puts a weapon in slot 1 and
		// starts the draw state.
		UnityEngine.Advertisements.Advertisement.Result = UnityEngine.Advertisements.ShowResult.Skipped;
		Scene.Press(ads, "ViewViedeo_WeaponDraw");
		Host.Frame();
		Assert.Equal(0, Data.Sword_Index[1]);
		UnityEngine.Advertisements.Advertisement.Result = UnityEngine.Advertisements.ShowResult.Finished;
		Scene.Press(ads, "ViewViedeo_WeaponDraw");
		Assert.True(Recorded("UnityAds Show"));
		Assert.NotEqual(0, Data.Sword_Index[1]);
		Assert.Equal(1, shop.WS_State);

		// Once slot 59 is taken, the next video draw reports that the inventory is full.
		Data.Sword_Index[59] = 1;
		Scene.Press(ads, "ViewViedeo_WeaponDraw");
		Assert.Equal("INVENTORY IS FULL", Scene.Message());
	}

	[Fact]
	public void DrawAnimationsPlayAtTheirSpeed()
	{
		Scene.Boot();
		UI_MOVE_Weapon draw = Scene.Build<UI_MOVE_Weapon>("DrawMove", m => Scene.Add<Animation>(m.gameObject));
		// A ten-draw mover plays Animation_Move at its Animation_Speed (3 here), while the plain
		// draw mover and UI_MOVE play at speed 1.
		UI_MOVE_Weapon ten = Scene.Build<UI_MOVE_Weapon>("TenMove", m => { Scene.Add<Animation>(m.gameObject); m.DRAW10X = true; m.Animation_Speed = 3; });
		UI_MOVE move = Scene.Build<UI_MOVE>("Move", m => Scene.Add<Animation>(m.gameObject));
		Assert.Equal(1f, draw.GetComponent<Animation>()["Animation_Move"].speed);
		Assert.Equal("Animation_Move", draw.GetComponent<Animation>().playing);
		Assert.Equal(3f, ten.GetComponent<Animation>()["Animation_Move"].speed);
		Assert.Equal(1f, move.GetComponent<Animation>()["Animation_Move"].speed);

		// With ITEMFAST set, deactivating and reactivating the draw mover restarts it at speed 5.
		PlayerPrefs.SetInt("ITEMFAST", 1);
		draw.gameObject.SetActive(false);
		draw.gameObject.SetActive(true);
		Assert.Equal(5f, draw.GetComponent<Animation>()["Animation_Move"].speed);
	}

	// Item shop
	[Fact]
	public void ItemShopOpensTheTabItWasSentTo()
	{
		Scene.Boot();
		Button_ToItemShop button = Scene.Build<Button_ToItemShop>("ToShop", b => b.STATE_IGAWDA = Button_ToItemShop.State_Toshop.UPGRADE);
		// A handler on LevelLoaded builds the item shop, so the shop object exists after the
		// button's load.
		Host.LevelLoaded += level => Scene.Build<ItemShop_Script>("ItemShop");
		Scene.Press(button, "OnClick");
		Host.Frame();

		ItemShop_Script shop = (ItemShop_Script)Object.FindObjectOfType(typeof(ItemShop_Script));
		Assert.Equal("11_ItemShop", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("ITEMSHOP"));
		// The UPGRADE state stores 3 under "ITEMSHOP", and the shop then opens on tab 4 and marks
		// it green.
		Assert.True(shop.UI_4.activeSelf && !shop.UI_1.activeSelf);
		Assert.Equal(Color.green, shop.SPRITE_UI_4.color);

		Weapon_Shop draws = Scene.Build<Weapon_Shop>("WeaponShop", s => s.Ob_GetWeapon = Scene.Prefab<Draw_Weapon>("Draw").gameObject);
		Host.Frame();
		Scene.Press(shop, "SelectBtn", 0);
		Assert.True(shop.UI_1.activeSelf && !shop.UI_4.activeSelf);
		// While WS_State is 1, pressing SelectBtn 2 leaves tab 1 open.
		draws.WS_State = 1;
		Scene.Press(shop, "SelectBtn", 2);
		Assert.True(shop.UI_1.activeSelf);
	}

	[Fact]
	public void PotionsAndTheirUpgrades()
	{
		// The starting gold is exactly spent by the purchases below, so it ends at 0.
		Data.gold = 50 + 500 + 500;
		DataManager.Instance.SaveData();
		Scene.Boot();
		// MaxUpgradeLv_Potion is 1, so one purchase of each potion upgrade reaches the max and
		// swaps in its max button.
		Potion_Shop shop = Scene.Build<Potion_Shop>("Potions", p => p.MaxUpgradeLv_Potion = 1);
		Host.Frame();
		Assert.Equal("LV.0", shop.Label_Potion_U1_Num.text);

		Scene.Press(shop, "Potion_Buy");
		Assert.Equal(1, Data.player_potion);
		Assert.Equal("Potion bought", Scene.Message());
		Scene.Press(shop, "Potion_Upgrade1");
		Scene.Press(shop, "Potion_Upgrade2");
		DataManager.Instance.LoadData();
		Assert.Equal(new[] { 1, 1 }, Data.UpgradeLv.Take(2));
		Assert.Equal(0, Data.gold);
		Assert.True(shop.BTN_POTIONUP1_MAX.activeSelf && !shop.BTN_POTIONUP1.activeSelf && shop.BTN_POTIONUP2_MAX.activeSelf);
		Assert.Equal("" + DataBaseScript.instance.PlayerUpgradePriceGet(0, 1), shop.Label_Potion_U1_Price.text);

		// With no gold, a purchase shows Text(288) and the potion count stays 1.
		Scene.Press(shop, "Potion_Buy");
		Assert.Equal(1, Data.player_potion);
		Assert.Equal(Text(288), Scene.Message());

		Data.gold = 200;
		DataManager.Instance.SaveData();
		// Four presses stop at the potion cap given by PlayerUpgradeGet(0, 1) and leave 50 gold,
		// after which the full button replaces the buy button.
		for (int i = 0; i < 4; i++) Scene.Press(shop, "Potion_Buy");
		Assert.Equal(DataBaseScript.instance.PlayerUpgradeGet(0, 1), Data.player_potion);
		Assert.Equal(50, Data.gold);
		Assert.True(shop.BTN_POTIONFULL.activeSelf && !shop.BTN_POTIONBUY.activeSelf);
	}

	[Fact]
	public void TenScrollsBecomeOneOfTheNextKind()
	{
		Data.Scroll_Normal = 12; Data.Scroll_Rare = 9;
		DataManager.Instance.SaveData();
		Scene.Boot();
		Shop_Scroll_Trans trade = Scene.Build<Shop_Scroll_Trans>("Scrolls", t => t.Label_Scroll = new UILabel[4]);
		// Trading type 1 turns ten normal scrolls into one magic scroll: 12 - 10 = 2 normal and 1
		// magic. The labels list normal, magic, rare and the fourth kind.
		Scene.Press(trade, "BUY_SCROLL", 1);
		DataManager.Instance.LoadData();
		Assert.Equal(new[] { 2, 1 }, new[] { Data.Scroll_Normal, Data.Scroll_Magic });
		Assert.Equal(new[] { "2", "1", "9", "0" }, trade.Label_Scroll.Select(l => l.text));
		// Nine rare scrolls are not enough for a trade, so it shows Text(293) and the count stays
		// 9.
		Scene.Press(trade, "BUY_SCROLL", 3);
		Assert.Equal(Text(293), Scene.Message());
		Assert.Equal(9, Data.Scroll_Rare);
	}

	// Gem mine
	static Mine_Script MineScene()
	{
		Scene.Boot();
		Host.Wait(0.55f);
		// The two tab sprites and two panels are indexed by BTN_T_Change. The miner's Animator is
		// attached to the mine object itself.
		return Scene.Build<Mine_Script>("Mine", m => { m.Sprite_Btn = new UISprite[2]; m.UI_ALL = new GameObject[2]; m.MinerAni = Scene.Add<Animator>(m.gameObject); });
	}

	[Fact]
	public void MineDigsGemsUntilFullAndHandsThemOver()
	{
		// Mine level 5 is used here. At this level the mine holds at most 10 gems and yields one
		// gem within 51 one-second frames.
		Data.UpgradeLv[3] = 5;
		DataManager.Instance.SaveData();
		Mine_Script mine = MineScene();
		Host.Frame();
		Scene.Press(mine, "tostart");
		Assert.True(mine.MinerAni.bools["Work"] && mine.FX_HIT_STONE.activeSelf);

		// Each frame now advances one second, so the long waits run in few frames.
		Host.FrameStep = 1f;
		Host.Wait(51f);
		Assert.Equal(1, MineManager.Instance.GetGem);
		Assert.Equal(1, PlayerPrefs.GetInt("MineGem"));
		Assert.Equal("1", mine.LABEL_GETGEM.text);
		Assert.Equal("Max(10)", mine.LABEL_MAXGEM.text);
		// Eleven more periods would pass 10 gems. The count stops at 10, turns the label red and
		// shows the full message.
		Host.Wait(51f * 11);
		Assert.Equal(10, MineManager.Instance.GetGem);
		Assert.Equal(Color.red, mine.LABEL_GETGEM.color);
		Assert.Equal("MINE IS FULL", Scene.Message());

		// Collecting moves all 10 gems to Data.gem, clears "MineGem" and stops the Work animation.
		// A second collect with nothing mined adds nothing.
		Scene.Press(mine, "GetGem");
		Assert.Equal(10, Data.gem);
		Assert.Equal("GET 10 GEM", Scene.Message());
		Assert.Equal(0, PlayerPrefs.GetInt("MineGem"));
		Assert.False(mine.MinerAni.bools["Work"]);
		Assert.True(Recorded("Adbrix firstTimeExperience Mine_Get"));
		Scene.Press(mine, "GetGem");
		Assert.Equal(10, Data.gem);

		Scene.Press(mine, "BTN_T_Change", 1);
		Assert.True(mine.UI_ALL[1].activeSelf && !mine.UI_ALL[0].activeSelf);
		Scene.Press(mine, "tolobby");
		Assert.Equal("3_Lobby", Application.loadedLevelName);
	}

	[Fact]
	public void MineUpgradesRaiseSpeedAndSize()
	{
		Prime31.PlayGameServices.authenticate();
		Data.UpgradeLv[3] = 9;
		// The gold is the speed upgrade cost at level 9, 100 + 9*9*150 = 12250, plus 100 spare.
		Data.gold = (100 + 9 * 9 * 150) + 100;
		DataManager.Instance.SaveData();
		Mine_Script mine = MineScene();
		Mine_Shop shop = Scene.Build<Mine_Shop>("MineShop", s => s.MineUpgradeMaxLv = 10);
		Host.Frame();

		// Reaching speed level 10 leaves exactly 100 gold, sets the mining interval to 40 and
		// swaps in the max button.
		Scene.Press(shop, "upgrade_speed");
		Assert.Equal(10, Data.UpgradeLv[3]);
		Assert.Equal(100, Data.gold);
		Assert.Equal(40f, MineManager.Instance.GetInterval);
		Assert.True(Recorded("PlayGameServices unlockAchievement ACHIEVEMENT_ID_13"));
		Assert.Equal(Text(287), Scene.Message());
		Assert.True(shop.UI_UPGRADEBTN_SPEED_MAX.activeSelf && !shop.UI_UPGRADEBTN_SPEED.activeSelf);

		// The capacity upgrade raises UpgradeLv[2] to 1 and the gem cap from 10 to 11. A second
		// press fails with Text(288).
		Scene.Press(shop, "upgrade_max");
		Assert.Equal(1, Data.UpgradeLv[2]);
		Assert.Equal(11, MineManager.Instance.MaxGetGem);
		Assert.Equal("Max : 11", shop.Label_NowMax.text);
		Scene.Press(shop, "upgrade_max");
		Assert.Equal(Text(288), Scene.Message());
	}
}
