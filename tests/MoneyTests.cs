/*
 * Checks the gem shop, in-app purchases, free-gem sources, video and interstitial ads, banners and
 * the reward log, through the records and stored values they leave. Each test builds its objects
 * with Scene.Build after Scene.Boot, and swaps in stub results such as GoogleIAB.store, Tapjoy
 * balance, Adpopcorn earnings or a fixed Random roll. Gem and gold changes are usually checked
 * after DataManager.LoadData, so they prove the grant was saved. Logged requires that the same
 * entry heads both the reward log and the debug log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Money and service jobs: gem shop and in-app purchase, free gems, ads, reward log.
public class MoneyTests : JobTest
{
	/// <summary>
	/// Index 0 holds the newest entry, and entries carry a parenthesised prefix before the text, so
	/// only the ending is compared.
	/// </summary>
	static bool Logged(string what) { return RewardManager.instance.DebugText[0].EndsWith(") " + what) && DebugManager.instance.DebugText[0].EndsWith(") " + what); }

	// Receives FullAD's LoadingReduce as the loading screen would.
	class Loading : MonoBehaviour
	{
		/// <summary>
		/// Counts the LoadingReduce calls sent to this object. The interstitial test expects
		/// exactly one.
		/// </summary>
		public int reduced;
		void LoadingReduce() { reduced++; }
	}

	// Gem shop and in-app purchase
	static Shop_Script ShopScene()
	{
		Scene.Boot();
		Shop_Script shop = Scene.Build<Shop_Script>("Shop", s =>
		{
			// Arrays are given lengths so that Fill creates each widget and panel.
			s.SPRITE_BTN = new UISprite[3]; s.UI_SHOP = new GameObject[3]; s.UI_SpeacialInapp = new GameObject[2];
			// Base gold amounts. At Sword_Index 3 the labels show them doubled, so 100 becomes
			// "+200G".
			s.BUYGOLD = new[] { 100, 500, 2500, 5000 };
		});
		Host.Frame();
		return shop;
	}

	[Fact]
	public void GemShopSellsGoldPacksScaledByTheWeapon()
	{
		PlayerPrefs.SetInt("SHOP", 1);
		Data.Sword_Index[0] = 3; Data.gem = 120;
		DataManager.Instance.SaveData();
		Shop_Script shop = ShopScene();
		Assert.True(shop.UI_SHOP[1].activeSelf && !shop.UI_SHOP[0].activeSelf);
		Assert.Equal(Color.green, shop.SPRITE_BTN[1].color);
		Assert.Equal(new[] { "+200G", "+1000G", "+5000G", "+10000G" }, shop.Label_GoldBuy.Select(l => l.text));
		// The inventory query is expected to name six comma-separated items.
		Assert.True(Recorded("GoogleIAB init") && Host.Records.Any(r => r.StartsWith("GoogleIAB queryInventory ") && r.Split(',').Length == 6));

		// Pack 1 costs 100 gems (120 becomes 20) and grants 1000 gold, which is 500 doubled.
		Scene.Press(shop, "GetGold", 1);
		DataManager.Instance.LoadData();
		Assert.Equal(new[] { 20, 1000 }, new[] { Data.gem, Data.gold });
		Assert.True(Logged("BUY GOLD : +1000"));
		Assert.Equal("GET 1000 GOLD", Scene.Message());
		// Only 20 gems are left, so the second purchase fails with message 290 and one failure
		// sound.
		Scene.Press(shop, "GetGold", 1);
		Assert.Equal(Text(290), Scene.Message());
		Assert.Equal(1, Failures());
		Scene.Press(shop, "SelectBtn", 0);
		Assert.True(shop.UI_SHOP[0].activeSelf && !shop.UI_SHOP[1].activeSelf);
	}

	[Fact]
	public void PurchasesGrantOnlyWhenPaid()
	{
		Shop_Script shop = ShopScene();
		// The default store does not pay, so the purchase is recorded but no gems are granted.
		Scene.Press(shop, "purchase_inapp", 0);
		Assert.True(Recorded("GoogleIAB purchaseProduct com.cymelix.dnph.gempack1"));
		Assert.Equal(0, Data.gem);

		// Makes every purchase succeed.
		GoogleIAB.store = sku => true;
		// Product 4 grants 500 gems and 60 silver keys, stores its one-time flag and hides that
		// special offer.
		Scene.Press(shop, "purchase_inapp", 4);
		DataManager.Instance.LoadData();
		Assert.Equal(new[] { 500, 60 }, new[] { Data.gem, Data.s_key });
		Assert.Equal(1, PlayerPrefs.GetInt("Speacial_Inapp_1"));
		Assert.False(shop.UI_SpeacialInapp[0].activeSelf);
		Assert.True(Logged("BUY GEM,KEY"));
		Scene.Press(shop, "purchase_inapp", 2);
		Assert.Equal(2900, Data.gem);
		Assert.Equal("GET 2400 GEM", Scene.Message());
	}

	// Free gems
	[Fact]
	public void TapjoyPointsBecomeGems()
	{
		Scene.Boot();
		Tapjoy_Script tapjoy = Scene.Build<Tapjoy_Script>("Tapjoy", t => { t.SdkName = "sdk"; t.PlacementName = "FreeGems"; });
		Host.Frame();
		// The placement is not ready yet, so nothing is shown. After 0.36 s it has been requested,
		// and a second press shows it.
		Scene.Press(tapjoy, "ShowTapjoy");
		Assert.False(Recorded("Tapjoy showPlacementContent FreeGems"));
		Host.Wait(0.36f);
		Assert.True(Recorded("Tapjoy requestPlacement FreeGems"));
		Scene.Press(tapjoy, "ShowTapjoy");
		Assert.True(Recorded("Tapjoy showPlacementContent FreeGems"));

		Scene.Press(tapjoy, "GetAvailGem");
		Assert.Equal(0, Data.gem);
		Prime31.Tapjoy.balance = 30;
		// A balance of 30 is moved into gems and the Tapjoy balance is zeroed. A zero balance
		// grants nothing.
		Scene.Press(tapjoy, "GetAvailGem");
		DataManager.Instance.LoadData();
		Assert.Equal(30, Data.gem);
		Assert.Equal(0, Prime31.Tapjoy.balance);
		Assert.True(Logged("FREE GEM : +30"));
		Assert.Equal("GET 30 GEM", Scene.Message());
	}

	[Fact]
	public void OfferwallAndCouponRewardsArrive()
	{
		Scene.Boot();
		Adpopcon_Script offerwall = Scene.Build<Adpopcon_Script>("Adpopcorn", a => a.TestMode = true);
		Coupon_Test coupon = Scene.Build<Coupon_Test>("Coupon");
		Host.Frame();
		Host.PressGuiButton("AD");
		Assert.True(Recorded("Adpopcorn openOfferwall"));
		Assert.Equal(0, Data.gem);
		IgaworksUnityPluginAOS.Adpopcorn.earned = 12;
		Scene.Press(offerwall, "ViewFreeShop");
		Assert.Equal(12, Data.gem);
		Assert.True(Logged("FREE GEM : +12"));

		// Fails with no coupon item set. After the item and quantity are set, 50 gems are added to
		// the earlier 12.
		Scene.Press(coupon, "tocou");
		Assert.Equal("FAIL : invalid coupon", Scene.Message());
		IgaworksUnityPluginAOS.Coupon.itemName = "Gem Pack";
		IgaworksUnityPluginAOS.Coupon.quantity = 50;
		Scene.Press(coupon, "tocou");
		DataManager.Instance.LoadData();
		Assert.Equal(62, Data.gem);
		Assert.Equal("+50 Gem Pack", Scene.Message());
	}

	[Fact]
	public void LobbyVideoPaysGemsOnce()
	{
		// At Sword_Index 9, GiveGem 10 is shown and paid as 50.
		Data.Sword_Index[0] = 9;
		DataManager.Instance.SaveData();
		Scene.Boot();
		// The roll equals PersentAD 40, so the free button appears, though only on the second
		// frame.
		UnityEngine.Random.Source = new Scene.Roll(40);
		UnityAds_InLobby ads = Scene.Build<UnityAds_InLobby>("Ads", a => { a.GiveGem = 10; a.PersentAD = 40; });
		Host.Frame();
		Assert.Equal("+50", ads.Label_GemNum.text);
		Assert.False(ads.FREEGOLDOB.activeSelf);
		Host.Frame();
		Assert.True(ads.FREEGOLDOB.activeSelf);

		// Two requests, one without a frame, still give a single ad show and a single 50-gem
		// grant.
		ads.SendMessage("ViewViedeo");
		Scene.Press(ads, "ViewViedeo");
		Assert.Equal(50, Data.gem);
		Assert.Equal(1, Host.Records.Count(r => r == "UnityAds Show"));
		Assert.False(ads.FREEGOLDOB.activeSelf);
		Assert.True(Logged("FREE GEM(VIEW VIDEO) : +50"));

		// A roll of 41 is above 40, so the button stays hidden.
		UnityEngine.Random.Source = new Scene.Roll(41);
		ads = Scene.Build<UnityAds_InLobby>("Ads2", a => { a.GiveGem = 10; a.PersentAD = 40; });
		Host.Frames(2);
		Assert.False(ads.FREEGOLDOB.activeSelf);
	}

	// Ads
	[Fact]
	public void BannersFollowTheAdSetting()
	{
		Scene.Build<Admob_Main>("Banner", b => b.BannerAdmob = "banner");
		Scene.Build<Hide_Banner>("Hide");
		Scene.Build<Out_Banner>("Out");
		Host.Frame();
		Assert.True(Recorded("AdMob createBanner banner phone_320x50 BottomCenter") && Recorded("AdMob hideBanner True") && Recorded("AdMob hideBanner False"));

		Host.Reset();
		// The "ad" setting of 1 suppresses all banner creation and hiding.
		PlayerPrefs.SetInt("ad", 1);
		Scene.Build<Admob_Main>("Banner", b => b.BannerAdmob = "banner");
		Scene.Build<Out_Banner>("Out");
		Host.Frame();
		Assert.DoesNotContain(Host.Records, r => r.StartsWith("AdMob createBanner") || r.StartsWith("AdMob hideBanner"));
	}

	[Fact]
	public void InterstitialSkipsTheFirstRunThenFollowsTheRoll()
	{
		Scene.Boot();
		Loading loading = Scene.Build<Loading>("Loading");
		FullAD Ad() { return Scene.Build<FullAD>("FullAd", a => { a.PersentAds = 30; a.LoadingBool = true; a.LoadingOb = loading.gameObject; }); }
		// The first run only stores FIRSTADMOB and shows no interstitial.
		Ad();
		Host.Frames(2);
		Assert.False(Recorded("AdMob displayInterstitial"));
		Assert.Equal(1, PlayerPrefs.GetInt("FIRSTADMOB"));

		UnityEngine.Random.Source = new Scene.Roll(30);
		Ad();
		Host.Frames(2);
		Assert.True(Recorded("AdMob displayInterstitial"));

		UnityEngine.Random.Source = new Scene.Roll(31);
		Ad();
		Host.Frames(2);
		// After the roll of 31, which shows no ad, the loading object has received exactly one
		// LoadingReduce.
		Assert.Equal(1, loading.reduced);
		Assert.Single(Host.Records, r => r == "AdMob displayInterstitial");

		// With ads off, neither FullAD nor the in-game ShowAds displays anything, even at roll 0.
		PlayerPrefs.SetInt("ad", 1);
		UnityEngine.Random.Source = new Scene.Roll(0);
		Ad();
		FullAD_InGame_LORVOMEX inGame = Scene.Build<FullAD_InGame_LORVOMEX>("InGame");
		Host.Frames(2);
		inGame.ShowAds();
		Assert.Single(Host.Records, r => r == "AdMob displayInterstitial");
	}

	// Reward log
	[Fact]
	public void RewardLogKeepsTheLastTenAndShowsThem()
	{
		Scene.Boot();
		RewardManager.instance.ShowText = true;
		DebugManager.instance.TestMode = true;
		for (int i = 1; i <= 12; i++) { RewardManager.instance.GetData("reward " + i); DebugManager.instance.GetData("debug " + i); }
		// Twelve entries were written, but only ten are kept, newest first: RM_01 holds reward 12
		// and RM_10 holds reward 3.
		Assert.EndsWith(") reward 12", PlayerPrefs.GetString("RM_01"));
		Assert.EndsWith(") reward 3", PlayerPrefs.GetString("RM_10"));
		Assert.EndsWith(") debug 8", DebugManager.instance.DebugText[4]);
		Host.Frame();
		Assert.Equal(15, Host.GuiLabels.Count);
		Assert.Contains(RewardManager.instance.DebugText[9], Host.GuiLabels);

		Host.Reset();
		// A stored entry is read back into the log on boot and shown by RewardScene.
		PlayerPrefs.SetString("RM_01", "(then) reward 12");
		Scene.Boot();
		Assert.Equal("(then) reward 12", RewardManager.instance.DebugText[0]);
		RewardScene scene = Scene.Build<RewardScene>("Rewards", r => r.BackScene = "3_Lobby");
		Host.Frame();
		Assert.Equal("(then) reward 12", scene.Label_Reard[0].text);
		RewardManager.instance.ShowText = true;
		// "Toback" turns ShowText off, and Escape loads BackScene.
		Scene.Press(scene, "Toback");
		Assert.False(RewardManager.instance.ShowText);
		Host.PressKey(KeyCode.Escape);
		Assert.Equal("3_Lobby", Application.loadedLevelName);
	}
}
