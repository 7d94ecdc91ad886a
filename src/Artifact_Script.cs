/*
 * Drives the artifact screen and edits the saved artifact data behind it. SetUI switches between
 * the main view and the sell confirmation panel, and SetUI_Arti redraws the main view. Three
 * fields hold the view state: Artifact_1_State is the chosen top slot, Artifact_Inven_State the
 * visible inventory page, and Artifact_Numb_State the selected inventory index, or 999 when the
 * equipped item of the top slot is shown instead. Button handlers, invoked by name, change these
 * fields, call LoadData, edit gameData, call SaveData and then redraw. Removing an inventory entry
 * shifts later entries down, so the inventory arrays stay packed from the front.
 */
using UnityEngine;

public class Artifact_Script : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake. The slot buttons read Artifact_1_State and Artifact_Numb_State through it
	/// when they draw themselves.
	/// </summary>
	public static Artifact_Script intance;

	// UIRoot
	public GameObject[] UI_ALL;

	// UI TopButton
	public UISprite[] Sprite_TopInven;
	/// <summary>
	/// Receives "SetUI_Artifact" on every redraw so the top buttons can refresh too.
	/// </summary>
	public GameObject ArtifactTopObejct;

	// UI content
	public GameObject StarObject;
	public UILabel Label_ItemName;
	public UILabel Label_ItemType;
	public UILabel Label_ItemValue;
	public UILabel Label_ItemPlus;
	public UISprite Sprite_Item;
	public UILabel Label_Text_Inven_State;

	// UI right
	public GameObject[] Ob_UI_Inventory;


	// UI button
	public GameObject Btn_Right;
	public GameObject Btn_Left;
	public GameObject Btn_Equip;
	public GameObject Btn_Sell;
	public GameObject Btn_Upgrade;
	public GameObject Btn_Equiped;
	public UILabel Label_UpgradePrice;
	/// <summary>
	/// Cached by SetUI_Arti for the item on display. toupgrade charges this cached value.
	/// </summary>
	private int Price_Upgrade;
	// Sell content
	public UILabel Label_Sell_Name;
	public UILabel Label_Sell_Plus;
	public UISprite Sprite_Sell_Item;
	public UILabel Label_SellPrice;

	/// <summary>
	/// Set to a flat 100 by SetUI_Sell and added to gold by tosell_end.
	/// </summary>
	private int Price_Sell;

	// internal call
	private int Artifact_State;
	public int Artifact_1_State;
	public int Artifact_Inven_State;
	public int Artifact_Numb_State;

	public ParticleSystem FX_UPGRADE;

	void Awake ()
	{
		intance = this;
		Artifact_State = 0;
		Artifact_1_State = 0;
		Artifact_Inven_State = 0;
		// 999 selects no inventory entry, so the first view shows the equipped item of top slot 0.
		Artifact_Numb_State = 999;
		SetUI();
	}

	void SetUI ()
	{
		// Index 0 of UI_ALL is the main view and index 1 is the sell panel. Only one of them is
		// active at a time.
		switch (Artifact_State)
		{
		case 0 :
			UI_ALL[0].SetActive(true);
			UI_ALL[1].SetActive(false);
			SetUI_Arti();
			break;

		case 1 :
			UI_ALL[0].SetActive(false);
			UI_ALL[1].SetActive(true);
			SetUI_Sell();
			break;
		}
	}

	void SetUI_Sell ()
	{
		// Requires a real inventory index. CheckButton hides Btn_Sell whenever Artifact_Numb_State
		// is 999.
		int Numb_1 =  Singleton<DataManager>.Instance.gameData.Artifact_Index[Artifact_Numb_State];
		int Numb_Lv =  Singleton<DataManager>.Instance.gameData.Artifact_Lv[Artifact_Numb_State];
		Price_Sell = 100;
		// Id 0 marks an empty entry, which has no row in refArtifact.
		if (Numb_1 != 0)
		{
			Label_Sell_Name.text = "" + DataTableManager.Instance.refArtifact[Numb_1].ITEM_NAME;
		}
		else
		{
			Label_Sell_Name.text = "";
		}	
		
		Label_Sell_Plus.text = "+" + Numb_Lv;
		Sprite_Sell_Item.spriteName = "AR"+Numb_1;

		Label_SellPrice.text = "" + Price_Sell;
	}

	void SetUI_Arti ()
	{
		ArtifactTopObejct.SendMessage("SetUI_Artifact", SendMessageOptions.DontRequireReceiver);

		for (int a = 0 ; a < Sprite_TopInven.Length ; a++)
		{
			Sprite_TopInven[a].color = Color.white;
		}
		// Every top button is reset to white first, so only the selected slot stays green.
		Sprite_TopInven[Artifact_1_State].color = Color.green;

		for (int b = 0 ; b < Ob_UI_Inventory.Length ; b++)
		{
			Ob_UI_Inventory[b].SetActive(false);
		}
		Ob_UI_Inventory[Artifact_Inven_State].SetActive(true);

		CheckRightLeftBtn();
		CheckButton();


		// Shows the page as one-based. For example, Artifact_Inven_State 0 with 3 pages shows
		// "(1/3)".
		Label_Text_Inven_State.text = "(" + (Artifact_Inven_State+1) + "/" + Ob_UI_Inventory.Length + ")";

		// Re-enabled on every redraw because the empty-item branches hide it.
		StarObject.SetActive(true);
		string Value_ = "";

		// Both branches fill the same labels. The first reads the selected inventory entry and the
		// second reads the equipped item of the top slot.
		if (Artifact_Numb_State != 999)
		{
			int Numb_1 =  Singleton<DataManager>.Instance.gameData.Artifact_Index[Artifact_Numb_State];
			int Numb_Lv =  Singleton<DataManager>.Instance.gameData.Artifact_Lv[Artifact_Numb_State];
			if (Numb_1 != 0)
			{
				// Type 8 values are shown as plain numbers, and all other types get a percent
				// sign. For example, a value of 5 shows "+5" for type 8 and "+5%" otherwise.
				if (DataTableManager.Instance.refArtifact[Numb_1].ITME_TYPE == 8)
				{	Value_ = "";		}
				else
				{	Value_ = "%";		}
			}
			
			if (Numb_1 != 0)
			{
				Label_ItemName.text = "" + DataTableManager.Instance.refArtifact[Numb_1].ITEM_NAME;
				
				Label_ItemType.text = "" + DataBaseScript.instance.GetArtifactData_String(DataTableManager.Instance.refArtifact[Numb_1].ITME_TYPE);

				Label_ItemValue.text = "+"+ DataBaseScript.instance.GetArtiDataValue(Numb_1, Numb_Lv) + Value_;

				Label_ItemPlus.text = "+" + Numb_Lv;

				StarObject.SendMessage("SetStar", DataTableManager.Instance.refArtifact[Numb_1].ITEM_RARITY);

				// The price depends on both id and level, so it changes after each upgrade.
				Price_Upgrade = DataBaseScript.instance.ArtipactPriceGet(Numb_1, Numb_Lv);
				Label_UpgradePrice.text = "" + Price_Upgrade;
			}
			else
			{
				Label_ItemName.text = "NONE";
				
				Label_ItemType.text = "";
				
				Label_ItemValue.text = "";
				
				Label_ItemPlus.text = "";

				StarObject.SetActive(false);
			}			
			// The sprite name is "AR" followed by the id, so an empty entry asks for "AR0".
			Sprite_Item.spriteName = "AR"+Numb_1;
		}
		else
		{
			int Numb_1 =  Singleton<DataManager>.Instance.gameData.Artifact_Inven[Artifact_1_State];
			int Numb_Lv =  Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[Artifact_1_State];

			if (Numb_1 != 0)
			{
				if (DataTableManager.Instance.refArtifact[Numb_1].ITME_TYPE == 8)
				{	Value_ = "";		}
				else
				{	Value_ = "%";		}	
			}

			
			
			if (Numb_1 != 0)
			{
				Label_ItemName.text = "" + DataTableManager.Instance.refArtifact[Numb_1].ITEM_NAME;
				
				Label_ItemType.text = "" + DataBaseScript.instance.GetArtifactData_String(DataTableManager.Instance.refArtifact[Numb_1].ITME_TYPE);
				
				Label_ItemValue.text = "+"+ DataBaseScript.instance.GetArtiDataValue(Numb_1, Numb_Lv) + Value_;
				
				Label_ItemPlus.text = "+" + Numb_Lv;
				
				StarObject.SendMessage("SetStar", DataTableManager.Instance.refArtifact[Numb_1].ITEM_RARITY);

				Price_Upgrade = DataBaseScript.instance.ArtipactPriceGet(Numb_1, Numb_Lv);
				Label_UpgradePrice.text = "" + Price_Upgrade;
			}
			else
			{
				Label_ItemName.text = "NONE";
				
				Label_ItemType.text = "";
				
				Label_ItemValue.text = "";
				
				Label_ItemPlus.text = "";

				StarObject.SetActive(false);
			}
			
			Sprite_Item.spriteName = "AR"+Numb_1;
		}

	}

	/// <summary>
	/// The equipped view shows the Equiped marker instead of Equip and Sell. Upgrade shows only for
	/// a present item below MaxArtifactLv. For example, with a maximum of 10, level 9 shows Upgrade
	/// and level 10 hides it.
	/// </summary>
	void CheckButton ()
	{
		if (Artifact_Numb_State == 999)
		{
			Btn_Equip.SetActive(false);
			Btn_Sell.SetActive(false);
			Btn_Equiped.SetActive(true);
			if (Singleton<DataManager>.Instance.gameData.Artifact_Inven[Artifact_1_State] == 0)
			{
				Btn_Upgrade.SetActive(false);
			}
			else if (Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[Artifact_1_State] < DataBaseScript.instance.MaxArtifactLv)
			{
				Btn_Upgrade.SetActive(true);
			}
			else
			{
				Btn_Upgrade.SetActive(false);
			}
		}
		else
		{
			Btn_Equip.SetActive(true);
			Btn_Sell.SetActive(Singleton<DataManager>.Instance.gameData.Artifact_Index[Artifact_Numb_State] != 0);
			Btn_Equiped.SetActive(false);
			if (Singleton<DataManager>.Instance.gameData.Artifact_Index[Artifact_Numb_State] == 0)
			{
				Btn_Upgrade.SetActive(false);
			}
			else if (Singleton<DataManager>.Instance.gameData.Artifact_Lv[Artifact_Numb_State] < DataBaseScript.instance.MaxArtifactLv)
			{
				Btn_Upgrade.SetActive(true);
			}
			else
			{
				Btn_Upgrade.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Keeps paging in range, since toright and toleft do not check bounds. For example, with 3
	/// pages, index 0 hides Left and index 2 hides Right.
	/// </summary>
	void CheckRightLeftBtn ()
	{
		int MaxNumb = Ob_UI_Inventory.Length;
		int num = Artifact_Inven_State;
		
		if (num > 0)
		{
			Btn_Left.SetActive(true);
		}
		else
		{
			Btn_Left.SetActive(false);
		}
		
		if (num < MaxNumb-1)
		{
			Btn_Right.SetActive(true);
		}
		else
		{
			Btn_Right.SetActive(false);
		}
	}

	// Select Artifact
	void SelectArti (int Arti_num_)
	{
		// The argument is the num sent by an inventory slot button. That index is then used to
		// read Artifact_Index and Artifact_Lv.
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Artifact_Numb_State = Arti_num_;
		SetUI_Arti();
	}

	// Select Top button num
	void tochangetop (int j)
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		// Changing the top slot returns to page 0 and to the equipped view.
		Artifact_1_State = j;
		Artifact_Inven_State = 0;
		Artifact_Numb_State = 999;
		SetUI_Arti();
	}

	// Artifact Sell
	void tosell ()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Artifact_State = 1;
		SetUI();
	}

	// Artifact Sell Final
	void tosell_end ()
	{
		// Reloads first, so the removal and the gold are applied to the stored data and then saved
		// together.
		Singleton<DataManager>.Instance.LoadData();
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
		// Must come before Artifact_Numb_State is reset, because the shift starts from that field.
		CheckArray_Inventory_Delete(Artifact_Numb_State);
		Artifact_Numb_State = 999;
		Singleton<DataManager>.Instance.gameData.gold += Price_Sell; 
		Singleton<DataManager>.Instance.SaveData();
		Artifact_State = 0;
		SetUI();
		SetUI_Arti();
		EffectManager.instance.SystemMessage("GET "+ Price_Sell + " GOLD",0);
	}

	// Artifact Break
	void tobreak ()
	{
		Singleton<DataManager>.Instance.LoadData();
		EffectManager.instance.AudioPlay(AUDIO.SOUND_CHECK);
		int Arti_id_ = Singleton<DataManager>.Instance.gameData.Artifact_Index[Artifact_Numb_State];
		// The key reward depends only on rarity. DataGet_Key_Break returns silver keys at index 0
		// and gold keys at index 1.
		int b = DataTableManager.Instance.refArtifact[Arti_id_].ITEM_RARITY;
		int[] Get_Break_Key = DataBaseScript.instance.DataGet_Key_Break(b);
		
		int getSilver = Get_Break_Key[0]; int getGold = Get_Break_Key[1];
		EffectManager.instance.SystemMessage_KeyGet(getSilver,getGold);
		Singleton<DataManager>.Instance.gameData.s_key += getSilver;
		Singleton<DataManager>.Instance.gameData.g_key += getGold;
		CheckArray_Inventory_Delete(Artifact_Numb_State);
		Singleton<DataManager>.Instance.SaveData();
		Artifact_Numb_State = 999;
		Artifact_State = 0;
		SetUI();
		SetUI_Arti();
	}

	void tox ()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Artifact_State = 0;
		SetUI();
	}

	void toupgrade ()
	{
		Singleton<DataManager>.Instance.LoadData();
		// Silver keys pay for upgrades. For example, with 50 keys and a price of 30, 20 keys
		// remain and the level rises by one. The target is the selected inventory entry, or the
		// equipped item when nothing is selected.
		if (Singleton<DataManager>.Instance.gameData.s_key >= Price_Upgrade)
		{
			Singleton<DataManager>.Instance.gameData.s_key -= Price_Upgrade;
			if (Artifact_Numb_State != 999)
			{	Singleton<DataManager>.Instance.gameData.Artifact_Lv[Artifact_Numb_State] ++;	}
			else
			{	Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[Artifact_1_State] ++;	}
			Singleton<DataManager>.Instance.SaveData();
			// Redrawing recomputes Price_Upgrade for the new level and rechecks the level cap.
			SetUI_Arti();
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
			string m_S = "" + DataTableManager.Instance.GetLanguageData(287);
			EffectManager.instance.SystemMessage(m_S,7);
			FX_UPGRADE.Play();
		}
		else
		{
			EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
			string m_S = "" + DataTableManager.Instance.GetLanguageData(295);
			EffectManager.instance.SystemMessage(m_S,6);
		}
	}

	void toright ()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Artifact_Inven_State ++;
		SetUI_Arti();
	}

	void toleft ()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Artifact_Inven_State --;
		SetUI_Arti();
	}

	void toequip ()
	{
		Singleton<DataManager>.Instance.LoadData();
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		// Swaps the equipped item of the top slot with the selected inventory entry, levels
		// included.
		int temp_numb = Singleton<DataManager>.Instance.gameData.Artifact_Inven[Artifact_1_State];
		int temp_Lvnumb = Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[Artifact_1_State];

		Singleton<DataManager>.Instance.gameData.Artifact_Inven[Artifact_1_State] = Singleton<DataManager>.Instance.gameData.Artifact_Index[Artifact_Numb_State];
		Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[Artifact_1_State] = Singleton<DataManager>.Instance.gameData.Artifact_Lv[Artifact_Numb_State];
		Singleton<DataManager>.Instance.gameData.Artifact_Index[Artifact_Numb_State] = temp_numb;
		Singleton<DataManager>.Instance.gameData.Artifact_Lv[Artifact_Numb_State] = temp_Lvnumb;

		// If the slot was empty, the swap leaves id 0 in the inventory, so that entry is removed.
		// For example, an empty slot and inventory[4] = id 12 at level 3 gives the slot 12 at +3,
		// and entries 5 to 59 then move down one place.
		if (temp_numb == 0)
		{
			CheckArray_Inventory_Delete(Artifact_Numb_State);	//배열경로 재정경하기
		}

		Artifact_Numb_State = 999;
		SetUI_Arti();
		Singleton<DataManager>.Instance.SaveData();
	}

	void CheckArray_Inventory_Delete (int start_int_)
	{
		// Copies each entry from the next one, starting at Artifact_Numb_State, which means the
		// arrays need at least 60 entries. Only Artifact_Index[59] is then cleared.
		for (int i = Artifact_Numb_State ; i < 59 ; i++)
		{
			Singleton<DataManager>.Instance.gameData.Artifact_Index[i] = Singleton<DataManager>.Instance.gameData.Artifact_Index[i+1];
			Singleton<DataManager>.Instance.gameData.Artifact_Lv[i] = Singleton<DataManager>.Instance.gameData.Artifact_Lv[i+1];
		}
		Singleton<DataManager>.Instance.gameData.Artifact_Index[59] = 0;
	}

	void tobook ()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		// Leaves this screen by loading the scene named "13_Book".
		Application.LoadLevel("13_Book");
	}
}
