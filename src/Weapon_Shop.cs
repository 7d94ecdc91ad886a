/*
 * Sells random weapon draws paid for with gold, gems, scrolls or an ad reward, writing each result
 * into the saved Sword_Index inventory and Weapon_Book. Each purchase loads saved data, finds a
 * free slot, picks a rarity grade and then a random weapon of that grade, saves, and spawns a
 * reveal object that receives the weapon number. Every purchase and the inventory scene change
 * require WS_State to be 0, and any successful draw sets it to 1. Update mirrors four scroll
 * counts into labels every frame.
 */
using UnityEngine;

public class Weapon_Shop : MonoBehaviour {

	public int Price_Gold;
	public int Price_Gem;
	public int Price_Gem_10X;
	public int MaxWeaponNum;
	public UILabel[] Label_Scroll=new UILabel[4];
	public GameObject Ob_GetWeapon;
	public GameObject Ob_GetWeapon_10x;
	public static Weapon_Shop instance;
	int GetWeaponNumber;
	/// <summary>
	/// DrawPossible and DrawIntNum are filled by the CheckArrayInven methods and read by the buy
	/// method that called them; GetWeaponNumber likewise carries each CheckDraw result.
	/// </summary>
	bool DrawPossible;
	int DrawIntNum;
	/// <summary>
	/// Nothing in this class sets this back to 0 after a draw, so one instance allows a single
	/// successful draw unless other code resets it.
	/// </summary>
	public int WS_State;

	// Use this for initialization
	void Start () {
		instance=this;
		WS_State=0;
		DrawIntNum=0;
		GetWeaponNumber=0;
		DrawPossible=false;
	}
	
	// Update is called once per frame
	void Update () {

		Label_Scroll[0].text = "" + DataManager.Instance.gameData.Scroll_Normal;
		Label_Scroll[1].text = "" + DataManager.Instance.gameData.Scroll_Magic;
		Label_Scroll[2].text = "" + DataManager.Instance.gameData.Scroll_Rare;
		Label_Scroll[3].text = "" + DataManager.Instance.gameData.Scroll_Unique;
	
	}

	/// <summary>
	/// Rejection sampling: picks random indices from 1 to MaxWeaponNum-1 (the int Random.Range
	/// excludes its upper bound, so index 0 never comes up) until one has ITEM_RARITY equal to
	/// Grade_Num.
	/// </summary>
	int GetWeaponNumber_withGrade(int Grade_Num)
	{
		int CheckNumber=1000;
		bool CheckBool=true;
		int ReturnNumber=0;

		while(CheckBool)
		{
			int RandNum=Random.Range(1,MaxWeaponNum);
			if(DataTableManager.Instance.refWeapon[RandNum].ITEM_RARITY==Grade_Num)
			{
				ReturnNumber=RandNum;
				CheckBool=false;
			}
			// CheckNumber is tested before it is decremented, so the loop gives up on the 1001st
			// pass and returns 1, even if that pass had matched.
			if(CheckNumber<=0)
			{
				Debug.Log("Unlimit Bug");
				ReturnNumber=1;
				CheckBool=false;
			}
			CheckNumber--;
		}

		return ReturnNumber;
	}

	void CheckDraw_Gold()
	{
		// Random.Range(0,100) yields 0 to 99: 0-59 gives grade 1, 60-89 grade 2 and 90-99 grade 3,
		// so a roll of 75 gives grade 2.
		int RanPoint=Random.Range(0,100);
		// Common||Magic||Rare
		//  60 || 30  || 10
		int ResultInt=0;
		if(RanPoint<60)
			{ResultInt=1;}
		else if(RanPoint>=60 && RanPoint<90)
			{ResultInt=2;}
		else if(RanPoint>=90 && RanPoint<=100)
			{ResultInt=3;}

		GetWeaponNumber=GetWeaponNumber_withGrade(ResultInt);

	}

	void CheckDraw_Gem()
	{
		int RanPoint=Random.Range(0,100);
		// Gem draw grade odds come from DataBaseScript; only the weapon pick happens here.
		int ResultInt=DataBaseScript.instance.GETWEAPON_GRADE_WITHGEM();

		GetWeaponNumber=GetWeaponNumber_withGrade(ResultInt);
	}


	/// <summary>
	/// The grade is taken as given; BUY_WEAPON_SCROLL passes SCROLL_NUM+1, so a normal scroll (0)
	/// draws grade 1.
	/// </summary>
	void CheckDraw_Scroll(int Grade_Int_)
	{

		int RanPoint=Random.Range(0,100);
		int ResultInt=Grade_Int_;

		GetWeaponNumber=GetWeaponNumber_withGrade(ResultInt);
	}


	/// <summary>
	/// A 0 in Sword_Index marks an empty slot. DrawIntNum gets the lowest empty index among the
	/// first 60, but DrawPossible is then replaced by whether slot 50 alone is empty.
	/// </summary>
	void CheckArrayInven_10X()
	{
		bool CheckBool=false;
		int i=0;
		int SaveInt=0;
		for(i=0;i<60;i++)
		{
			if(DataManager.Instance.gameData.Sword_Index[i]==0 && CheckBool==false)
			{
				SaveInt=i; 
				CheckBool=true;
			}
		}
		
		if(DataManager.Instance.gameData.Sword_Index[50]==0)
		{
			CheckBool=true;
		}
		else
		{
			CheckBool=false;
		}
		DrawIntNum=SaveInt;
		DrawPossible=CheckBool;
	}

	/// <summary>
	/// Finds the lowest empty slot among indices 0 to 59; with slots 0-2 filled, DrawIntNum is 3.
	/// If all 60 are filled, DrawPossible is false and DrawIntNum stays 0.
	/// </summary>
	void CheckArrayInven()
	{
	bool CheckBool=false;
	int i=0;
	int SaveInt=0;

	for(i=0;i<60;i++)
	{
		if(DataManager.Instance.gameData.Sword_Index[i]==0 && CheckBool==false)
		{
			SaveInt=i; 
			CheckBool=true;
		}
	}

	DrawIntNum=SaveInt;
	DrawPossible=CheckBool;
	}



	// UNITY ADS REWARD
	public void BUY_WEAPON_GOLD_UNITYADS()
	{	
		// Public ad-reward draw: same steps as the gold draw but with no currency check or charge,
		// so only a full inventory refuses it.
		DataManager.Instance.LoadData();

		if(WS_State==0)
		{

			CheckArrayInven();

			if (DrawPossible) {

				CheckDraw_Gold();

				WS_State=1;

				DataManager.Instance.gameData.Sword_Index[DrawIntNum]=GetWeaponNumber;
				DataManager.Instance.gameData.Weapon_Book[GetWeaponNumber]=true;
				DataManager.Instance.SaveData();

			
				GameObject Ob;
				Ob=(GameObject)Instantiate(Ob_GetWeapon);

				Debug.Log("Draw iTEM = "+GetWeaponNumber);
				// The reveal object gets the weapon number through SendMessage; with default
				// options Unity logs an error if nothing handles SetWeapon.
				Ob.SendMessage("SetWeapon",GetWeaponNumber);
				DataManager.Instance.SaveData_Cloud();
				
			} else if(DrawPossible==false)
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(294);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}

		}

	}


	
	// BASIC WEAPON GET
	void BUY_WEAPON_GOLD()
	{	
		DataManager.Instance.LoadData();
		
		if(WS_State==0)
		{
			
			CheckArrayInven();
			
			// Inventory room is checked first in the failure branches: a full inventory shows
			// entry 294 even when gold is also short, and only otherwise does entry 288 show.
			if(DataManager.Instance.gameData.gold>=Price_Gold && DrawPossible)
			{
				
				CheckDraw_Gold();
				
				WS_State=1;
				
				DataManager.Instance.gameData.gold-=Price_Gold;
				DataManager.Instance.gameData.Sword_Index[DrawIntNum]=GetWeaponNumber;
				DataManager.Instance.gameData.Weapon_Book[GetWeaponNumber]=true;
				DataManager.Instance.SaveData();
				
				GameObject Ob;
				Ob=(GameObject)Instantiate(Ob_GetWeapon);
				
				Debug.Log("Draw iTEM = "+GetWeaponNumber);
				Ob.SendMessage("SetWeapon",GetWeaponNumber);
				DataManager.Instance.SaveData_Cloud();
				
			} else if(DrawPossible==false)
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(294);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(288);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}

		}
		
	}



	// SUPERIOR WEAPON GET
	void BUY_WEAPON_SCROLL(int SCROLL_NUM)
	{	
		DataManager.Instance.LoadData();
		
		if(WS_State==0)
		{
			CheckArrayInven();

			bool SCROLL_CHECK=false;
			// SCROLL_NUM 0 to 4 selects normal, magic, rare, unique or legend scrolls; any other
			// value leaves SCROLL_CHECK false and ends in the entry 293 message when the inventory
			// has room.
			switch(SCROLL_NUM)
			{
			case 0:
				if(DataManager.Instance.gameData.Scroll_Normal > 0){SCROLL_CHECK=true;}
				else{SCROLL_CHECK=false;}
				break;
			case 1:
				if(DataManager.Instance.gameData.Scroll_Magic > 0){SCROLL_CHECK=true;}
				else{SCROLL_CHECK=false;}
				break;
			case 2:
				if(DataManager.Instance.gameData.Scroll_Rare > 0){SCROLL_CHECK=true;}
				else{SCROLL_CHECK=false;}
				break;
			case 3:
				if(DataManager.Instance.gameData.Scroll_Unique > 0){SCROLL_CHECK=true;}
				else{SCROLL_CHECK=false;}
				break;
			case 4:
				if(DataManager.Instance.gameData.Scroll_Legend > 0){SCROLL_CHECK=true;}
				else{SCROLL_CHECK=false;}
				break;

			}


			if(SCROLL_CHECK && DrawPossible)
			{
				CheckDraw_Scroll(SCROLL_NUM+1);
				
				WS_State=1;
				
				switch(SCROLL_NUM)
				{
				case 0:
					DataManager.Instance.gameData.Scroll_Normal--;
					break;
				case 1:
					DataManager.Instance.gameData.Scroll_Magic--;
					break;
				case 2:
					DataManager.Instance.gameData.Scroll_Rare--;
					break;
				case 3:
					DataManager.Instance.gameData.Scroll_Unique--;
					break;
				case 4:
					DataManager.Instance.gameData.Scroll_Legend--;
					break;
				}

				DataManager.Instance.gameData.Sword_Index[DrawIntNum]=GetWeaponNumber;
				DataManager.Instance.gameData.Weapon_Book[GetWeaponNumber]=true;
				DataManager.Instance.SaveData();
				
				Debug.Log("Draw Scroll iTEM = "+GetWeaponNumber);
				
				GameObject Ob;
				Ob=(GameObject)Instantiate(Ob_GetWeapon);
				
				Ob.SendMessage("SetWeapon",GetWeaponNumber);

				// Normal-scroll draws are saved locally only; every other scroll type also saves
				// to the cloud.
				if(SCROLL_NUM != 0)
				{
					DataManager.Instance.SaveData_Cloud();
				}
			} else if(DrawPossible==false)
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(294);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(293);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}
			
		}
		
	}

	/// <summary>
	/// Ten gem draws for one Price_Gem_10X charge, using the 10x inventory check, so room depends
	/// on slot 50 being empty; a full inventory reports 294 before short gems report 290.
	/// </summary>
	void BUY_WEAPON_GEM_10X()
	{	
		DataManager.Instance.LoadData();
		
		if(WS_State==0)
		{
			CheckArrayInven_10X();
			
			if(DataManager.Instance.gameData.gem>=Price_Gem_10X && DrawPossible)
			{
				WS_State=1;

				DataManager.Instance.gameData.gem-=Price_Gem_10X;
				int[] ChangeInt=new int[10];

				int i=0;
				for(i=0;i<10;i++)
				{
					CheckDraw_Gem();
					ChangeInt[i]=GetWeaponNumber;
					Debug.Log("TEST:"+DrawIntNum);
					// Results fill consecutive slots from DrawIntNum; for example, DrawIntNum 45
					// fills slots 45 to 54.
					DataManager.Instance.gameData.Sword_Index[DrawIntNum+i]=ChangeInt[i];
					DataManager.Instance.gameData.Weapon_Book[GetWeaponNumber]=true;
				}
				DataManager.Instance.SaveData();
				
				GameObject Ob;
				Ob=(GameObject)Instantiate(Ob_GetWeapon_10x);
				
				// All ten weapon numbers go to the 10x reveal object as one array; RequireReceiver
				// makes Unity log an error if it has no SetWeapon_10x handler.
				Ob.SendMessage("SetWeapon_10x",ChangeInt, SendMessageOptions.RequireReceiver);
				DataManager.Instance.SaveData_Cloud();
			} 

				else if(DrawPossible==false){
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(294);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(290);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}
			

		}
		
	}
	
	// GEM WEAPON GET
	void BUY_WEAPON_GEM()
	{	
		// Single gem draw; failures report a full inventory (294) before short gems (290).
		DataManager.Instance.LoadData();
		
		if(WS_State==0)
		{
			
			CheckArrayInven();
			
			if(DataManager.Instance.gameData.gem>=Price_Gem && DrawPossible)
			{
				
				CheckDraw_Gem();
				
				WS_State=1;
				
				DataManager.Instance.gameData.gem-=Price_Gem;
				DataManager.Instance.gameData.Sword_Index[DrawIntNum]=GetWeaponNumber;
				DataManager.Instance.gameData.Weapon_Book[GetWeaponNumber]=true;
				DataManager.Instance.SaveData();
				
				Debug.Log("Draw iTEM = "+GetWeaponNumber);
				GameObject Ob;
				Ob=(GameObject)Instantiate(Ob_GetWeapon);
				
				// Unlike the other single draws, this logs no error if the spawned object lacks
				// SetWeapon.
				Ob.SendMessage("SetWeapon",GetWeaponNumber, SendMessageOptions.DontRequireReceiver);
				DataManager.Instance.SaveData_Cloud();
			} else if(DrawPossible==false){
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(294);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}else
			{
				EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
				string STRING_TEST=""+DataTableManager.Instance.GetLanguageData(290);
				EffectManager.instance.SystemMessage(STRING_TEST,6);
			}
			
			
		}
		
	}


	/// <summary>
	/// Opens the 5_Weapon scene only while WS_State is 0, that is, before any draw on this instance
	/// has succeeded.
	/// </summary>
	void toinven()
	{
		if(WS_State == 0)
		{
		Application.LoadLevel("5_Weapon");
		}
	}
	




}
