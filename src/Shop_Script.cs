/*
 * Runs the shop screen, with tabs chosen through the SHOP preference, gold packs bought with gems,
 * and real-money gem and key packs bought through Google Play billing. Start shows the saved tab,
 * scales the gold rewards by the rarity of the weapon at Sword_Index[0] and hides one-time packs
 * already bought. It then initializes billing and subscribes BuySuccess to purchase events. A
 * successful purchase reports its SKU, which is mapped back to an index in the same product list
 * so BuySuccess can credit gems or keys and save. Gold purchases reload saved data, check the gem
 * cost, and save only when it is paid.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;


public class Shop_Script : MonoBehaviour {

	/// <summary>
	/// SetUI loops over SPRITE_BTN's length and indexes UI_SHOP the same way, so UI_SHOP needs at
	/// least as many entries.
	/// </summary>
	public UISprite[] SPRITE_BTN;
	public GameObject[] UI_SHOP;
	/// <summary>
	/// Two panels for the one-time packs, hidden once their purchase flag is set.
	/// </summary>
	public GameObject[] UI_SpeacialInapp;

	/// <summary>
	/// Index of the open tab, read from the SHOP preference at start and changed by SelectBtn.
	/// </summary>
	int Shop_State;

	/// <summary>
	/// Base gold per pack, multiplied in place by the weapon rarity at start; GetGold charges 20,
	/// 100, 500 and 1000 gems for packs 0 to 3.
	/// </summary>
	public int[] BUYGOLD = new int[4];
	public UILabel[] Label_GoldBuy = new UILabel[4];


	/// <summary>
	/// Multiplies each base amount by the rarity and shows it, so a base of 1000 with rarity 3
	/// becomes 3000 and reads "+3000G". GetGold later pays out these same scaled values.
	/// </summary>
	void RewardSetting()
	{
		BUYGOLD[0]=BUYGOLD[0]*CheckWeaponGrade();
		Label_GoldBuy[0].text="+"+BUYGOLD[0]+"G";

		BUYGOLD[1]=BUYGOLD[1]*CheckWeaponGrade();
		Label_GoldBuy[1].text="+"+BUYGOLD[1]+"G";

		BUYGOLD[2]=BUYGOLD[2]*CheckWeaponGrade();
		Label_GoldBuy[2].text="+"+BUYGOLD[2]+"G";

		BUYGOLD[3]=BUYGOLD[3]*CheckWeaponGrade();
		Label_GoldBuy[3].text="+"+BUYGOLD[3]+"G";
	}

	/// <summary>
	/// Looks up, in the weapon table, the rarity of the weapon whose index is stored first in
	/// Sword_Index.
	/// </summary>
	int CheckWeaponGrade()
	{
		int index=Singleton<DataManager>.Instance.gameData.Sword_Index[0];
		int rare=DataTableManager.Instance.refWeapon[index].ITEM_RARITY;
		
		Debug.Log("RARE : "+rare);
		
		return rare;
	}

	// Use this for initialization
	void Start () {

		// Must be set before SetUI, which indexes the tab arrays with it.
		Shop_State=PlayerPrefs.GetInt("SHOP");

		SetUI();
		RewardSetting();
		CheckSpeacialInapp();

		//RSA PUBLIC KEY
		string key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		
		GoogleIAB.init(key);

		// The position of each SKU here is the item number BuySuccess switches on, and
		// purchase_inapp uses the same order.
		string[] queryItems =  new string[] {"com.cymelix.dnph.gempack1", "com.cymelix.dnph.gempack2", "com.cymelix.dnph.gempack3", "com.cymelix.dnph.gempack4", "com.cymelix.dnph.keypack1", "com.cymelix.dnph.keypack2"};
		GoogleIAB.queryInventory( queryItems );
		// The handler maps the SKU back to its index, and an unknown SKU gives -1, which matches
		// no case but still saves and plays a sound. The this != null test uses Unity's
		// destroyed-object comparison, so nothing runs once the component is gone.
		GoogleIAB.purchaseSucceededEvent += delegate(string sku) { if (this != null) BuySuccess(System.Array.IndexOf(queryItems, sku)); };


		FrameManager.instance.SetFrame();

	}

	/// <summary>
	/// Resets every tab button to white and hides every panel, then highlights and shows only the
	/// current tab.
	/// </summary>
	void SetUI()
	{
		for(int i=0;i< SPRITE_BTN.Length;i++)
		{
			SPRITE_BTN[i].color=Color.white;
			UI_SHOP[i].SetActive(false);
		}

		SPRITE_BTN[Shop_State].color=Color.green;
		UI_SHOP[Shop_State].SetActive(true);

	}

	/// <summary>
	/// Starts a store purchase for button i, with 0 to 3 the gem packs and 4 and 5 the key packs;
	/// the credit arrives later through purchaseSucceededEvent, not here.
	/// </summary>
	void purchase_inapp(int i)
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

		switch(i)
		{
		case 0:
			GoogleIAB.purchaseProduct("com.cymelix.dnph.gempack1");
			break;
		case 1:
			GoogleIAB.purchaseProduct("com.cymelix.dnph.gempack2");
			break;
		case 2:
			GoogleIAB.purchaseProduct("com.cymelix.dnph.gempack3");
			break;
		case 3:
			GoogleIAB.purchaseProduct("com.cymelix.dnph.gempack4");
			break;
		case 4:
			GoogleIAB.purchaseProduct("com.cymelix.dnph.keypack1");
			break;
		case 5:
			GoogleIAB.purchaseProduct("com.cymelix.dnph.keypack2");
			break;
		}
	}

	void BuySuccess(int itemnum)
	{
		// Reloads saved data first so the credit is added to the latest stored values before
		// SaveData writes them back.
		Singleton<DataManager>.Instance.LoadData();
		 
		switch(itemnum)
		{
		case 0:
			Singleton<DataManager>.Instance.gameData.gem+=200;
			RewardManager.instance.GetData("BUY GEM : +200");
			DebugManager.instance.GetData("BUY GEM : +200");
			EffectManager.instance.SystemMessage("GET 200 GEM",1);
		break;
		case 1:
			Singleton<DataManager>.Instance.gameData.gem+=550;
			RewardManager.instance.GetData("BUY GEM : +550");
			DebugManager.instance.GetData("BUY GEM : +550");
			EffectManager.instance.SystemMessage("GET 550 GEM",1);
		break;
		case 2:
			Singleton<DataManager>.Instance.gameData.gem+=2400;
			RewardManager.instance.GetData("BUY GEM : +2400");
			DebugManager.instance.GetData("BUY GEM : +2400");
			EffectManager.instance.SystemMessage("GET 2400 GEM",1);
		break;
		case 3:
			Singleton<DataManager>.Instance.gameData.gem+=6500;
			RewardManager.instance.GetData("BUY GEM : +6500");
			DebugManager.instance.GetData("BUY GEM : +6500");
			EffectManager.instance.SystemMessage("GET 6500 GEM",1);
		break;
		case 4:
			Singleton<DataManager>.Instance.gameData.gem+=500;
			Singleton<DataManager>.Instance.gameData.s_key+=60;
			RewardManager.instance.GetData("BUY GEM,KEY");
			DebugManager.instance.GetData("BUY GEM,KEY");
			EffectManager.instance.SystemMessage("BUY GEM,KEY",1);
			// Key packs also set a one-time flag and hide their panel at once through
			// CheckSpeacialInapp.
			PlayerPrefs.SetInt("Speacial_Inapp_1",1);
			CheckSpeacialInapp();
			break;
		case 5:
			Singleton<DataManager>.Instance.gameData.gem+=3000;
			Singleton<DataManager>.Instance.gameData.g_key+=20;
			RewardManager.instance.GetData("BUY GEM,KEY");
			DebugManager.instance.GetData("BUY GEM,KEY");
			EffectManager.instance.SystemMessage("BUY GEM,KEY",1);
			PlayerPrefs.SetInt("Speacial_Inapp_2",1);
			CheckSpeacialInapp();
			break;
		}

		// Saved once, after whichever case ran.
		Singleton<DataManager>.Instance.SaveData();
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
	}


	/// <summary>
	/// Trades gems for the scaled gold of pack gold_num; for example, 150 gems buys pack 1 for 100
	/// and leaves 50. Too few gems plays the failure sound, shows a language-table message, and
	/// changes and saves nothing.
	/// </summary>
	void GetGold(int gold_num)
	{
		Singleton<DataManager>.Instance.LoadData();

		switch(gold_num)
		{
		case 0:
			if(Singleton<DataManager>.Instance.gameData.gem>=20)
			{
				Singleton<DataManager>.Instance.gameData.gem-=20;
				Singleton<DataManager>.Instance.gameData.gold+=BUYGOLD[0];
				// Saving happens only in the paid branch.
				Singleton<DataManager>.Instance.SaveData();
				RewardManager.instance.GetData("BUY GOLD : +"+BUYGOLD[0]);
				DebugManager.instance.GetData("BUY GOLD : +"+BUYGOLD[0]);
				EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
				EffectManager.instance.SystemMessage("GET "+BUYGOLD[0]+" GOLD",1);
				
			}
			else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string message=""+DataTableManager.Instance.GetLanguageData(290);
				EffectManager.instance.SystemMessage(message,6);
			}
		break;
		case 1:
			if(Singleton<DataManager>.Instance.gameData.gem>=100)
			{
				Singleton<DataManager>.Instance.gameData.gem-=100;
				Singleton<DataManager>.Instance.gameData.gold+=BUYGOLD[1];
				Singleton<DataManager>.Instance.SaveData();
				RewardManager.instance.GetData("BUY GOLD : +"+BUYGOLD[1]);
				DebugManager.instance.GetData("BUY GOLD : +"+BUYGOLD[1]);
				EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
				EffectManager.instance.SystemMessage("GET "+BUYGOLD[1]+" GOLD",1);
				
			}
			else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string message=""+DataTableManager.Instance.GetLanguageData(290);
				EffectManager.instance.SystemMessage(message,6);
			}

		break;
		case 2:
			if(Singleton<DataManager>.Instance.gameData.gem>=500)
			{
				Singleton<DataManager>.Instance.gameData.gem-=500;
				Singleton<DataManager>.Instance.gameData.gold+=BUYGOLD[2];
				Singleton<DataManager>.Instance.SaveData();
				RewardManager.instance.GetData("BUY GOLD : +"+BUYGOLD[2]);
				DebugManager.instance.GetData("BUY GOLD : +"+BUYGOLD[2]);
				EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
				EffectManager.instance.SystemMessage("GET "+BUYGOLD[2]+" GOLD",1);
				
			}
			else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string message=""+DataTableManager.Instance.GetLanguageData(290);
				EffectManager.instance.SystemMessage(message,6);
			}

		break;
		case 3:
			if(Singleton<DataManager>.Instance.gameData.gem>=1000)
			{
				Singleton<DataManager>.Instance.gameData.gem-=1000;
				Singleton<DataManager>.Instance.gameData.gold+=BUYGOLD[3];
				Singleton<DataManager>.Instance.SaveData();
				RewardManager.instance.GetData("BUY GOLD : +"+BUYGOLD[3]);
				DebugManager.instance.GetData("BUY GOLD : +"+BUYGOLD[3]);
				EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
				EffectManager.instance.SystemMessage("GET "+BUYGOLD[3]+" GOLD",1);
				
			}
			else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string message=""+DataTableManager.Instance.GetLanguageData(290);
				EffectManager.instance.SystemMessage(message,6);
			}
		break;
		}
	}

	/// <summary>
	/// Tab handler that switches tab and redraws; it does not write the SHOP preference.
	/// </summary>
	void SelectBtn(int i)
	{
		Shop_State=i;
		SetUI();
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
	}

	/// <summary>
	/// A pack's panel shows while its flag is zero, which includes a key that was never set.
	/// </summary>
	void CheckSpeacialInapp()
	{
		if(PlayerPrefs.GetInt("Speacial_Inapp_1")==0)
		{
			UI_SpeacialInapp[0].SetActive(true);
		}
		else
		{
			UI_SpeacialInapp[0].SetActive(false);
		}

		if(PlayerPrefs.GetInt("Speacial_Inapp_2")==0)
		{
			UI_SpeacialInapp[1].SetActive(true);
		}
		else
		{
			UI_SpeacialInapp[1].SetActive(false);
		}
	}
}
