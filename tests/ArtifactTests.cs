using System.Linq;
using UnityEngine;
using Xunit;

// Artifact, book and hero jobs.
public class ArtifactTests : JobTest
{
	/// <summary>
	/// Row of the artifact table for an id, used to check the rarity and name a draw or screen
	/// should show.
	/// </summary>
	static RefArtifact Artifact(int id) { return DataTableManager.Instance.refArtifact[id]; }

	// Artifact shop
	static Artipact_Shop ShopScene()
	{
		Scene.Boot();
		// Prices are 10 silver keys and 5 gold keys. The draw popup is a prefab, so the copy each
		// draw shows is named DrawArtifact(Clone).
		Artipact_Shop shop = Scene.Build<Artipact_Shop>("ArtifactShop", s =>
		{
			s.Price_SliverKey = 10; s.Price_GoldKey = 5;
			s.Ob_GetArtipact = Scene.Prefab<Draw_Artipact>("DrawArtifact").gameObject;
		});
		Host.Frame();
		return shop;
	}

	[Fact]
	public void SilverKeysDrawALowRankArtifact()
	{
		// Slot 0 is already filled, so the drawn artifact is expected in slot 1.
		Data.s_key = 25;
		Data.Artifact_Index[0] = 2;
		DataManager.Instance.SaveData();
		Artipact_Shop shop = ShopScene();
		Assert.Equal("- 10", shop.Label_Price_SK.text);
		Assert.Equal("- 5", shop.Label_Price_GK.text);

		// Two buys and a scene change while the popup is up. The assertions expect only the first
		// buy to count: 25 - 10 = 15 silver keys, slot 2 still empty, and no level loaded.
		Scene.Press(shop, "BUY_ARTIPACT", 0);
		Scene.Press(shop, "BUY_ARTIPACT", 0);
		Scene.Press(shop, "toartipack_inven_scene");

		DataManager.Instance.LoadData();
		int got = Data.Artifact_Index[1];
		Assert.InRange(Artifact(got).ITEM_RARITY, 1, 3);
		Assert.Equal(15, Data.s_key);
		Assert.True(Data.Artifact_Book[got]);
		Assert.Equal(0, Data.Artifact_Index[2]);
		Assert.Equal("", Application.loadedLevelName);
		// The popup copy shows the drawn artifact: its name, the sprite AR plus the id, and one
		// full star per rarity point.
		Draw_Artipact draw = GameObject.Find("DrawArtifact(Clone)").GetComponent<Draw_Artipact>();
		Assert.Equal(Artifact(got).ITEM_NAME, draw.Label_ItemName.text);
		Assert.Equal("AR" + got, draw.Sprite_Item.spriteName);
		Assert.Equal(Artifact(got).ITEM_RARITY, draw.Sprite_Star.Count(x => x.spriteName == "star_full"));

		// After just over four seconds of frames, the popup is expected to be destroyed and the
		// scene change to go through.
		Host.Wait(4.05f);
		Assert.True(GameObject.Find("DrawArtifact(Clone)") == null);
		Scene.Press(shop, "toartipack_inven_scene");
		Assert.Equal("12_Artifact", Application.loadedLevelName);
	}

	[Fact]
	public void GoldKeysDrawAHighRankAndChecksRefuse()
	{
		// A gold draw spends all 5 gold keys and must give rarity 3 to 5. ITEMFAST is set, and
		// only 0.85 seconds pass before the next press.
		PlayerPrefs.SetInt("ITEMFAST", 1);
		Data.g_key = 5;
		DataManager.Instance.SaveData();
		Artipact_Shop shop = ShopScene();
		Scene.Press(shop, "BUY_ARTIPACT", 1);
		Assert.InRange(Artifact(Data.Artifact_Index[0]).ITEM_RARITY, 3, 5);
		Assert.Equal(0, Data.g_key);
		Host.Wait(0.85f);

		// A second gold buy with 0 keys is refused with text 295 and counted as one failure.
		Scene.Press(shop, "BUY_ARTIPACT", 1);
		Assert.Equal(Text(295), Scene.Message());
		Assert.Equal(1, Failures());
		// With slot 59 filled and 10 silver keys saved, exactly the price, the silver buy is still
		// refused with text 294 and no key is spent.
		Data.Artifact_Index[59] = 1;
		Data.s_key = 10;
		DataManager.Instance.SaveData();
		Scene.Press(shop, "BUY_ARTIPACT", 0);
		Assert.Equal(Text(294), Scene.Message());
		Assert.Equal(10, Data.s_key);
	}

	// Artifact inventory
	static Artifact_Script InventoryScene()
	{
		Scene.Boot();
		Artifact_Script arti = Scene.Build<Artifact_Script>("Artifacts", a =>
		{
			a.UI_ALL = new GameObject[2];
			a.Sprite_TopInven = new UISprite[3];
			a.Ob_UI_Inventory = new GameObject[2];
			a.StarObject = Scene.Stars(a);
			// The top bar for the equipped artifacts gets three sprites before the screen is
			// activated.
			Scene.Fill(Scene.Add<PlayerArtifact>(a.ArtifactTopObejct = new GameObject("Top"), p => p.Sprite_Artifact = new UISprite[3]));
		}, false);
		// Four slot buttons, two per page: i / 2 puts slots 0 and 1 under page 0 and slots 2 and 3
		// under page 1, and each reports its number to SelectArti.
		for (int i = 0; i < 4; i++)
		{
			GameObject slot = new GameObject("Slot" + i);
			slot.transform.parent = arti.Ob_UI_Inventory[i / 2].transform;
			Scene.Fill(Scene.Add<BTN_Weapon_>(slot, b => { b.num = i; b.target = arti.gameObject; b.functionName = "SelectArti"; b.StarOb = Scene.Stars(b); }));
		}
		GameObject equipped = new GameObject("Equipped");
		equipped.transform.parent = arti.transform;
		// Button for the equipped top slot, which sends 999 in place of a slot number.
		Scene.Fill(Scene.Add<BTN_Artifact_Selected>(equipped, b => { b.num = 999; b.target = arti.gameObject; b.functionName = "SelectArti"; b.StarOb = Scene.Stars(b); }));
		// Activated only once every button is attached, so the first Start sees the whole tree.
		Scene.Activate(arti.gameObject);
		Host.Frame();
		return arti;
	}

	static BTN_Weapon_ Slot(int n) { return GameObject.Find("Slot" + n).GetComponent<BTN_Weapon_>(); }

	[Fact]
	public void InventoryShowsTheEquippedArtifactAndEquipsAnother()
	{
		// Top slot 0 holds artifact 8 at level 2; the inventory holds artifact 1 at level 3 and
		// artifact 5.
		Data.Artifact_Inven[0] = 8; Data.Artifact_Inven_Lv[0] = 2;
		Data.Artifact_Index[0] = 1; Data.Artifact_Lv[0] = 3;
		Data.Artifact_Index[1] = 5;
		DataManager.Instance.SaveData();
		Artifact_Script a = InventoryScene();

		// The screen opens on the equipped artifact. The upgrade price is expected as 5 * 9 * 4 =
		// 180, and the page label as (1/2) for the first of two pages.
		Assert.Equal(new[] { Artifact(8).ITEM_NAME, Text(57), "+" + DataBaseScript.instance.GetArtiDataValue(8, 2), "+2", "AR8", "" + 5 * 9 * 4, "(1/2)" },
			new[] { a.Label_ItemName.text, a.Label_ItemType.text, a.Label_ItemValue.text, a.Label_ItemPlus.text, a.Sprite_Item.spriteName, a.Label_UpgradePrice.text, a.Label_Text_Inven_State.text });
		Assert.Equal(4, Scene.FullStars(a.StarObject));
		Assert.True(a.Btn_Right.activeSelf && !a.Btn_Left.activeSelf && a.Btn_Equiped.activeSelf);
		Assert.Equal("AR8", a.ArtifactTopObejct.GetComponent<PlayerArtifact>().Sprite_Artifact[0].spriteName);
		BTN_Weapon_ first = Slot(0);
		Assert.Equal(new[] { "AR1", "+3" }, new[] { first.Sprite_Item.spriteName, first.Label_Plus.text });
		Assert.Equal(1, Scene.FullStars(first.StarOb));
		BTN_Artifact_Selected equipped = GameObject.Find("Equipped").GetComponent<BTN_Artifact_Selected>();
		Assert.Equal("AR8", equipped.Sprite_Item.spriteName);

		// Clicking slot 0 selects it, giving state 0 and a green frame, and shows its value as 10
		// + 3 = 13%. Clicking the equipped button switches to 999, and then slot 0 is picked
		// again.
		Scene.Press(first, "OnClick");
		Assert.Equal(0, a.Artifact_Numb_State);
		Assert.Equal(Color.green, first.Sprite_Color.color);
		Assert.Equal("+" + (10 + 3) + "%", a.Label_ItemValue.text);
		Scene.Press(equipped, "OnClick");
		Assert.Equal(999, a.Artifact_Numb_State);
		Scene.Press(first, "OnClick");

		// Equipping swaps: artifact 1 at level 3 moves to the top slot and artifact 8 at level 2
		// into slot 0, while slot 1 keeps artifact 5.
		Scene.Press(a, "toequip");
		DataManager.Instance.LoadData();
		Assert.Equal(new[] { 1, 3, 8, 2, 5 }, new[] { Data.Artifact_Inven[0], Data.Artifact_Inven_Lv[0], Data.Artifact_Index[0], Data.Artifact_Lv[0], Data.Artifact_Index[1] });
	}

	[Fact]
	public void EmptySlotsPagesAndEquippingAnEmptyTop()
	{
		Data.Artifact_Index[0] = 3; Data.Artifact_Index[1] = 6; Data.Artifact_Index[2] = 7;
		DataManager.Instance.SaveData();
		Artifact_Script a = InventoryScene();
		// Top slot 1 is empty, so the details show NONE with the stars and the upgrade button
		// hidden.
		Scene.Press(a, "tochangetop", 1);
		Assert.Equal("NONE", a.Label_ItemName.text);
		Assert.False(a.StarObject.activeSelf || a.Btn_Upgrade.activeSelf);
		Assert.Equal(Color.green, a.Sprite_TopInven[1].color);
		Scene.Press(GameObject.Find("Equipped").GetComponent<BTN_Artifact_Selected>(), "OnClick");
		Assert.Equal(999, a.Artifact_Numb_State);
		// On page 2, slot 3 holds nothing and clicking it leaves the state at 999. Calling
		// SelectArti with 3 directly shows Equip but not Sell.
		Scene.Press(a, "toright");
		Scene.Press(Slot(3), "OnClick");
		Assert.Equal(999, a.Artifact_Numb_State);
		Scene.Press(a, "SelectArti", 3);
		Assert.True(a.Btn_Equip.activeSelf && !a.Btn_Sell.activeSelf);
		Assert.Equal("(2/2)", a.Label_Text_Inven_State.text);
		Assert.True(a.Btn_Left.activeSelf && !a.Btn_Right.activeSelf);

		// Equipping slot 2 (artifact 7) into the empty top slot 1 takes it out of the list and
		// returns nothing to it, leaving 3, 6, 0.
		Scene.Press(Slot(2), "OnClick");
		Scene.Press(a, "toequip");
		DataManager.Instance.LoadData();
		Assert.Equal(7, Data.Artifact_Inven[1]);
		Assert.Equal(new[] { 3, 6, 0 }, Data.Artifact_Index.Take(3));
	}

	[Fact]
	public void SellBreakAndUpgrade()
	{
		Data.Artifact_Index[0] = 4; Data.Artifact_Index[1] = 9; Data.Artifact_Index[2] = 2;
		Data.Artifact_Lv[1] = 1;
		// 101 keys: one upgrade costing 5 * 4 * 5 = 100 leaves 1 key, too few for a second
		// upgrade, which is refused with text 295.
		Data.s_key = 5 * 4 * 5 + 1;
		DataManager.Instance.SaveData();
		Artifact_Script a = InventoryScene();

		Scene.Press(Slot(1), "OnClick");
		Scene.Press(a, "toupgrade");
		Assert.Equal(2, Data.Artifact_Lv[1]);
		Assert.Equal(1, Data.s_key);
		Assert.Equal(Text(287), Scene.Message());
		Assert.Equal(1, a.FX_UPGRADE.plays);
		Scene.Press(a, "toupgrade");
		Assert.Equal(Text(295), Scene.Message());

		// Selling artifact 9 at level 2 opens the sell panel priced at 100. Pressing tox closes it
		// without selling, the second try sells, and the later slots shift up.
		Scene.Press(a, "tosell");
		Assert.True(a.UI_ALL[1].activeSelf && !a.UI_ALL[0].activeSelf);
		Assert.Equal(new[] { Artifact(9).ITEM_NAME, "+2", "AR9", "100" }, new[] { a.Label_Sell_Name.text, a.Label_Sell_Plus.text, a.Sprite_Sell_Item.spriteName, a.Label_SellPrice.text });
		Scene.Press(a, "tox");
		Assert.True(a.UI_ALL[0].activeSelf);
		Scene.Press(a, "tosell");
		Scene.Press(a, "tosell_end");
		DataManager.Instance.LoadData();
		Assert.Equal(100, Data.gold);
		Assert.Equal(new[] { 4, 2, 0 }, Data.Artifact_Index.Take(3));
		Assert.Equal("GET 100 GOLD", Scene.Message());

		Scene.Press(Slot(0), "OnClick");
		// Breaking artifact 4 must give between 3 and 11 silver keys on top of the 1 left, and the
		// list shifts up again.
		Scene.Press(a, "tobreak");
		DataManager.Instance.LoadData();
		Assert.InRange(Data.s_key, 1 + 3, 1 + 11);
		Assert.Equal(new[] { 2, 0 }, Data.Artifact_Index.Take(2));

		// At level 10 the upgrade button is expected to be hidden.
		Data.Artifact_Lv[0] = 10;
		DataManager.Instance.SaveData();
		Scene.Press(Slot(0), "OnClick");
		Assert.False(a.Btn_Upgrade.activeSelf);
		Scene.Press(a, "tobook");
		Assert.Equal("13_Book", Application.loadedLevelName);
	}

	// Book
	static Book_Script BookScene()
	{
		Scene.Boot();
		Book_Script book = Scene.Build<Book_Script>("Book", b =>
		{
			b.Sprite_T_Btn = new UISprite[2];
			b.UI_INVEN_ARTI_WEAPON = new GameObject[2];
			b.UI_INVEN_WEAPON = new GameObject[2];
			b.UI_INVEN_ARTIFACT = new GameObject[2];
			b.WeaponStarob = Scene.Stars(b);
			b.ArtifactStarob = Scene.Stars(b);
		}, false);
		// Weapon pages go under tab 0 and pages whose name contains ARTIFACT under tab 1, so
		// switching tabs hides the other tab's pages through activeInHierarchy.
		foreach (GameObject page in book.UI_INVEN_WEAPON.Concat(book.UI_INVEN_ARTIFACT)) page.transform.parent = book.UI_INVEN_ARTI_WEAPON[page.name.Contains("ARTIFACT") ? 1 : 0].transform;
		// Fourteen weapon buttons and fourteen artifact buttons, all on page 0. num copies n so
		// each lambda keeps its own number.
		for (int n = 1; n <= 14; n++)
		{
			GameObject weapon = new GameObject("Weapon" + n), artifact = new GameObject("Artifact" + n);
			weapon.transform.parent = book.UI_INVEN_WEAPON[0].transform;
			artifact.transform.parent = book.UI_INVEN_ARTIFACT[0].transform;
			int num = n;
			Scene.Fill(Scene.Add<BTN_WeaponInBook>(weapon, b => { b.Weapon_num = num; b.target = book.gameObject; b.functionName = "SelectSword_Btn"; b.StarOb = Scene.Stars(b); }));
			Scene.Fill(Scene.Add<BTN_ArtifactInBook>(artifact, b => { b.Weapon_num = num; b.target = book.gameObject; b.functionName = "SelectSword_Btn"; b.StarOb = Scene.Stars(b); }));
		}
		Scene.Activate(book.gameObject);
		Host.Frame();
		return book;
	}

	[Fact]
	public void BookMarksTheInventorySeenAndShowsAWeapon()
	{
		// Weapon 9 is in sword slot 1 and artifact 4 in artifact slot 0. Opening the book is
		// expected to mark both as seen and set FIRSTBOOK to 2.
		Data.Sword_Index[1] = 9;
		Data.Artifact_Index[0] = 4;
		DataManager.Instance.SaveData();
		Book_Script book = BookScene();

		DataManager.Instance.LoadData();
		Assert.True(Data.Weapon_Book[9] && Data.Artifact_Book[4] && !Data.Weapon_Book[5]);
		Assert.Equal(2, PlayerPrefs.GetInt("FIRSTBOOK"));
		// The book opens on weapon 1, Short Sword.
		Assert.Equal(new[] { "Short Sword", "10", "10", "" + (int)DataTableManager.Instance.GetWeaponData(10, 1)[0], "WS001" },
			new[] { book.Label_WeaponName.text, book.Label_Dam.text, book.Label_Dps.text, book.Label_Dam_all.text, book.Sprite_Weapon.spriteName });
		BTN_WeaponInBook seen = GameObject.Find("Weapon9").GetComponent<BTN_WeaponInBook>();
		BTN_WeaponInBook unseen = GameObject.Find("Weapon5").GetComponent<BTN_WeaponInBook>();
		// Weapon14 is expected to be empty: sprite AR0, stars hidden, and clicking it keeps Short
		// Sword selected.
		BTN_WeaponInBook beyond = GameObject.Find("Weapon14").GetComponent<BTN_WeaponInBook>();
		Assert.Equal(new[] { "WS009", "9" }, new[] { seen.Sprite_Item.spriteName, seen.Label_Num.text });
		Assert.True(seen.OB_HAVE.activeSelf && seen.Sprite_Item.color == Color.white && seen.Sprite_Color.color == Color.red);
		Assert.True(unseen.OB_DONTHAVE.activeSelf && unseen.Sprite_Item.alpha == 0.5f);
		Assert.Equal(Color.green, GameObject.Find("Weapon1").GetComponent<BTN_WeaponInBook>().Sprite_Flame.color);
		Assert.Equal("AR0", beyond.Sprite_Item.spriteName);
		Assert.False(beyond.StarOb.activeSelf);

		Scene.Press(beyond, "OnClick");
		Assert.Equal("Short Sword", book.Label_WeaponName.text);
		Scene.Press(GameObject.Find("Weapon4").GetComponent<BTN_WeaponInBook>(), "OnClick");
		// Fire Axe's DPS label is 22 / 1.3 cut to an int: 16.92 gives 16.
		Assert.Equal(new[] { "Fire Axe", "" + (int)(22 / 1.3f) }, new[] { book.Label_WeaponName.text, book.Label_Dps.text });
		Assert.Equal(Color.yellow, book.Label_Sp.color);
		Assert.Equal(2, Scene.FullStars(book.WeaponStarob));
		Assert.Equal(Color.green, GameObject.Find("Weapon4").GetComponent<BTN_WeaponInBook>().Sprite_Flame.color);
	}

	[Fact]
	public void BookArtifactTabAndPages()
	{
		PlayerPrefs.SetInt("FIRSTBOOK", 2);
		Book_Script book = BookScene();
		// Tab 1 shows the artifact pages and hides the weapon ones; Artifact13 is expected to be
		// inactive as a button.
		Scene.Press(book, "Btn_T", 1);
		Assert.True(book.UI_INVEN_ARTI_WEAPON[1].activeSelf && !book.UI_INVEN_ARTI_WEAPON[0].activeSelf);
		Assert.False(GameObject.Find("Artifact13").GetComponent<BTN_ArtifactInBook>().ACTIVE_BUTTON);

		Scene.Press(GameObject.Find("Artifact8").GetComponent<BTN_ArtifactInBook>(), "OnClick");
		Assert.Equal(new[] { Artifact(8).ITEM_NAME, Text(57), "+2", "+" + DataBaseScript.instance.GetArtiDataValue(8, 10), "AR8" },
			new[] { book.Label_ArtifactName.text, book.Label_ArtifactInforText.text, book.Label_ArtifactPersent.text, book.Label_ArtifactPersent_Max.text, book.Sprite_Artifact.spriteName });
		Scene.Press(GameObject.Find("Artifact1").GetComponent<BTN_ArtifactInBook>(), "OnClick");
		Assert.Equal("+10%", book.Label_ArtifactPersent.text);

		// Btn_Left on the first weapon page leaves it at 1/2, and two right presses on the
		// artifact pages stop at 2/2.
		Scene.Press(book, "Btn_Left");
		Scene.Press(book, "Btn_Right_arti");
		Scene.Press(book, "Btn_Right_arti");
		Assert.Equal(new[] { "1/2", "2/2" }, new[] { book.Label_Index_Wepaon.text, book.Label_Index_Artifact.text });
		Assert.True(book.UI_INVEN_ARTIFACT[1].activeSelf && !book.UI_INVEN_ARTIFACT[0].activeSelf);
	}

	// Heroes
	static Character_Script HeroScene()
	{
		Scene.Boot();
		// The lobby model gets an Animator and nine controller slots; SetChar is expected to
		// assign one of them.
		Lobby_Cha model = Scene.Build<Lobby_Cha>("Model", c => { c.PlayerAni = Scene.Add<Animator>(c.gameObject); c.AC = new RuntimeAnimatorController[9]; });
		Character_Script heroes = Scene.Build<Character_Script>("Heroes", c =>
		{
			// Hero prices are 0, 100, ..., 800 by index, so hero 2 costs 200 and hero 3 costs 300.
			c.Char_Price = Enumerable.Range(0, 9).Select(i => 100 * i).ToArray();
			c.SPRITE_CHARBTN = new UISprite[9];
			c.Ob_Lockimg = new GameObject[9];
			c.Ob_SelectLabel = new GameObject[9];
			c.Playerob = model.gameObject;
		});
		Host.Frame();
		return heroes;
	}

	[Fact]
	public void HeroScreenPreviewsBuysAndSelects()
	{
		// Play Games is authenticated first; the test later expects the achievement call in
		// Records.
		Prime31.PlayGameServices.authenticate();
		Data.gem = 250;
		DataManager.Instance.SaveData();
		Character_Script c = HeroScene();
		Assert.Equal(Color.green, c.SPRITE_CHARBTN[0].color);
		Assert.Equal("Fire Witch", c.Label_HeroName.text);
		Assert.True(c.BTN_SELECTED.activeSelf && c.Ob_SelectLabel[0].activeSelf && c.Ob_Lockimg[1].activeSelf && !c.Ob_Lockimg[0].activeSelf);
		Assert.Equal(new[] { Text(10), "", "" }, c.Label_SkillName.Select(l => l.text));
		Assert.Equal("+200% " + Text(31) + Text(34) + "\n(Cooldown:4)", c.Label_SkillText[0].text);
		Assert.Equal("S1", c.SPRTIE_SKILLIMG[0].spriteName);

		// Previewing hero 2 swaps the model's controller to AC[2] and shows the buy button.
		Scene.Press(c, "SetChar", 2);
		Assert.Same(c.Playerob.GetComponent<Lobby_Cha>().AC[2], c.Playerob.GetComponent<Lobby_Cha>().PlayerAni.runtimeAnimatorController);
		Assert.Equal(new[] { "Gerward", "200", "S19" }, new[] { c.Label_HeroName.text, c.Label_Price.text, c.SPRTIE_SKILLIMG[2].spriteName });
		Assert.True(c.BTN_BUY.activeSelf);

		// Buying hero 2 leaves 250 - 200 = 50 gems and unlocks achievement 14.
		Scene.Press(c, "tobuy");
		DataManager.Instance.LoadData();
		Assert.True(Data.CharHave[2]);
		Assert.Equal(50, Data.gem);
		Assert.Equal(Text(289), Scene.Message());
		Assert.True(Recorded("PlayGameServices unlockAchievement ACHIEVEMENT_ID_14"));
		Assert.True(c.BTN_SELECT.activeSelf);
		Scene.Press(c, "Select");
		Assert.Equal(2, PlayerPrefs.GetInt("Character"));
		Assert.True(c.BTN_SELECTED.activeSelf && c.Ob_SelectLabel[2].activeSelf);

		// Hero 3 costs 300, more than the 50 gems left, so the buy is refused with text 290.
		Scene.Press(c, "SetChar", 3);
		Scene.Press(c, "tobuy");
		Assert.Equal(Text(290), Scene.Message());
		Assert.False(Data.CharHave[3]);
	}
}
