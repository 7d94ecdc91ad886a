/*
 * Runs the collection book screen, with one tab for weapons and one for artifacts. Awake registers
 * the shared instance and marks a starting set of items as owned. It then draws the tab, both
 * paged inventories and the weapon details. Book slot buttons call SelectSword_Btn with their
 * number, which updates the selection fields those buttons read back in their own SETUI and
 * redraws the detail panel for the current tab. Paging buttons move WeaponState or ArtifactState
 * within the page arrays, and Btn_T switches tabs.
 */
using UnityEngine;
using JsonFx.Json;

public class Book_Script : MonoBehaviour {


	/// <summary>
	/// Slot buttons read the selection fields through this reference in their SETUI, so it is set
	/// in Awake, ahead of their Start.
	/// </summary>
	public static Book_Script instance;
	/// <summary>
	/// Tab index: 0 handles weapons and 1 handles artifacts in SelectSword_Btn. It also indexes
	/// both Sprite_T_Btn and UI_INVEN_ARTI_WEAPON.
	/// </summary>
	[HideInInspector]
	public int Book_State;
	[HideInInspector]
	public int WeaponState;
	[HideInInspector]
	public int SelectedWeaponNum;
	[HideInInspector]
	public int ArtifactState;
	[HideInInspector]
	public int SelectedArtifactNum;


	public UILabel Label_Index_Wepaon;

	public UISprite[] Sprite_T_Btn;
	public GameObject[] UI_INVEN_ARTI_WEAPON;
	public GameObject[] UI_INVEN_WEAPON;

	public UILabel Label_WeaponName;
	public UILabel Label_Dps;
	public UILabel Label_Dps_all;
	public UILabel Label_Dam;
	public UILabel Label_Dam_all;
	public UILabel Label_Ats;
	public UILabel Label_Sp;



	public GameObject WeaponStarob;
	public UISprite Sprite_Weapon;


	//아티팩트
	public UILabel Label_Index_Artifact;
	public GameObject[] UI_INVEN_ARTIFACT;
	public UILabel Label_ArtifactName;

	public UILabel Label_ArtifactPersent;
	public UILabel Label_ArtifactInforText;

	public UILabel Label_ArtifactPersent_Max;
	public UILabel Label_ArtifactInforText_Max;


	public GameObject ArtifactStarob;
	public UISprite Sprite_Artifact;

	//아티팩트

	void Awake()
	{
		instance = this;
		// Runs before any drawing so the starting items already count as owned when details and
		// slots are drawn.
		InvenCheck();
		Book_State = 0;
		WeaponState = 0;
		ArtifactState= 0;
		SelectedWeaponNum = 1;
		SelectedArtifactNum = 1;
		SetUI_T();
		SetUI_InvenWeapon();
		SetUI_InvenArtifact();
		// Only the weapon details are drawn here; the artifact details first appear when an
		// artifact slot is chosen. The weapon table must already be filled by DataTableManager's
		// Start.
		SetUI_WeaponInfor();
	}

	void Start () {
	}


	void InvenCheck()
	{
		// An unset key reads as 0, so this runs on first launch and when the key is 1. It then
		// stores 2 so later visits skip it.
		if(PlayerPrefs.GetInt("FIRSTBOOK") == 0 ||  PlayerPrefs.GetInt("FIRSTBOOK") == 1)
		{
			for(int i = 0 ; i<60 ; i++)
			{
				// Sword_Index and Artifact_Index hold item ids; each of their first 60 entries
				// marks that id as owned in the book.
				int tid = Singleton<DataManager>.Instance.gameData.Sword_Index[i];
				Singleton<DataManager>.Instance.gameData.Weapon_Book[tid] = true;
				int tid_2 = Singleton<DataManager>.Instance.gameData.Artifact_Index[i];
				Singleton<DataManager>.Instance.gameData.Artifact_Book[tid_2] = true;
			}
			Singleton<DataManager>.Instance.SaveData();
			PlayerPrefs.SetInt("FIRSTBOOK",2);
		}
	}

	void SetUI_ArtifactInfor()
	{
		int raritynum = DataTableManager.Instance.refArtifact[SelectedArtifactNum].ITEM_RARITY;
		ArtifactStarob.SendMessage("SetStar",raritynum,SendMessageOptions.DontRequireReceiver);
		Sprite_Artifact.spriteName = "AR"+SelectedArtifactNum;
		Label_ArtifactName.text = "" +DataTableManager.Instance.refArtifact[SelectedArtifactNum].ITEM_NAME;
		string artitext = string.Empty;
		// Type 8 values are shown without a percent sign.
		if(DataTableManager.Instance.refArtifact[SelectedArtifactNum].ITME_TYPE == 8){
			artitext = string.Empty;
		}
		else{
			artitext = "%";
		}
		Label_ArtifactInforText.text = ""+DataBaseScript.instance.GetArtifactData_String(DataTableManager.Instance.refArtifact[SelectedArtifactNum].ITME_TYPE);
		// The base labels pass 0 as GetArtiDataValue's second argument, and the _Max labels pass
		// 10.
		Label_ArtifactPersent.text = "+"+DataBaseScript.instance.GetArtiDataValue(SelectedArtifactNum,0)+artitext;
		
		Label_ArtifactInforText_Max.text = ""+DataBaseScript.instance.GetArtifactData_String(DataTableManager.Instance.refArtifact[SelectedArtifactNum].ITME_TYPE);
		Label_ArtifactPersent_Max.text = "+"+DataBaseScript.instance.GetArtiDataValue(SelectedArtifactNum,10)+artitext;
	}

	void SetUI_WeaponInfor()
	{
		int dam =DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITEM_DAMAGE;
		float ats =DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITEM_ATSPEED;
		// Example: damage 30 at attack speed 1.5 gives 20 DPS. The max-level figure divides
		// GetWeaponData's scaled damage by the same speed. Both values are truncated to int for
		// display.
		float tdps=dam/ats;
		float tdps_all=DataTableManager.Instance.GetWeaponData(DataBaseScript.instance.MaxLv_Weapon,SelectedWeaponNum)[0]/ats;

		Label_WeaponName.text = ""+DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITEM_NAME;
		Label_Dps.text = ""+(int)(tdps);
		Label_Dps_all.text = ""+(int)(tdps_all);
		Label_Dam.text = ""+DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITEM_DAMAGE;
		Label_Dam_all.text = ""+(int)(DataTableManager.Instance.GetWeaponData(DataBaseScript.instance.MaxLv_Weapon,SelectedWeaponNum)[0]);
		Label_Ats.text = ""+DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITEM_ATSPEED;
		string sptext = DataBaseScript.instance.Dataget_WeaponSpeacialText(DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITME_TYPE);
		
		
		Label_Sp.text = ""+sptext;
		// Types 0 and 1 show their special text in white; all other types show it in yellow.
		if(DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITME_TYPE == 0 || DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITME_TYPE == 1){
			Label_Sp.color = Color.white;
		}
		else{
			Label_Sp.color = Color.yellow;
		}

		
		int raritynum = DataTableManager.Instance.refWeapon[SelectedWeaponNum].ITEM_RARITY;
		WeaponStarob.SendMessage("SetStar",raritynum,SendMessageOptions.DontRequireReceiver);
		
		// Uses the same three-digit padding as the slot buttons, so 5 becomes WS005.
		if(SelectedWeaponNum<10)	Sprite_Weapon.spriteName = "WS00"+(SelectedWeaponNum);
		else if(SelectedWeaponNum>=10 && SelectedWeaponNum <100)	Sprite_Weapon.spriteName = "WS0"+(SelectedWeaponNum);
		else if(SelectedWeaponNum>=100 && SelectedWeaponNum <1000)	Sprite_Weapon.spriteName = "WS"+(SelectedWeaponNum);

	
	}
	/// <summary>
	/// Receives the slot number sent by a book button. The number goes to the weapon or artifact
	/// selection depending on the tab; any other tab value does nothing.
	/// </summary>
	void SelectSword_Btn(int getnum_)//Btn_SamlpeScript
	{
		if(Book_State == 0)
		{
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
			SelectedWeaponNum = getnum_;
			// Re-activating the current panel re-runs OnEnable for book buttons beneath it. Those
			// buttons then redraw their frames against the new selection.
			SetUI_T();
			SetUI_WeaponInfor();
		}
		else if(Book_State == 1)
		{
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
			SelectedArtifactNum = getnum_;
			SetUI_T();
			SetUI_ArtifactInfor();
		}
	}
	void Btn_Right()
	{
		// Keeps WeaponState within 0 to Length-1. On the last page the press is ignored, with no
		// sound.
		if(WeaponState< UI_INVEN_WEAPON.Length-1)
		{
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
			WeaponState++;
			SetUI_InvenWeapon();
		}
	}


	void Btn_Left()
	{
		if(WeaponState > 0)
		{
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
			WeaponState--;
			SetUI_InvenWeapon();
		}
	}

	void Btn_Right_arti()
	{
		// Same clamp for artifact pages: it stops at the last page and at page 0.
		if(ArtifactState< UI_INVEN_ARTIFACT.Length-1)
		{
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
			ArtifactState++;
			SetUI_InvenArtifact();
		}
	}
	void Btn_Left_arti()
	{
		if(ArtifactState > 0)
		{
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
			ArtifactState--;
			SetUI_InvenArtifact();
		}
	}
	void SetUI_InvenWeapon()
	{
		// Shows a one-based counter: WeaponState 0 of three pages reads 1/3. Then it shows only
		// that page.
		Label_Index_Wepaon.text = (WeaponState+1) +"/"+UI_INVEN_WEAPON.Length;
		for(int i = 0; i< UI_INVEN_WEAPON.Length;i++)
		{
			UI_INVEN_WEAPON[i].SetActive(false);
		}
		UI_INVEN_WEAPON[WeaponState].SetActive(true);
	}

	void SetUI_InvenArtifact()
	{
		Label_Index_Artifact.text = (ArtifactState+1) +"/"+UI_INVEN_ARTIFACT.Length;
		for(int i = 0; i< UI_INVEN_ARTIFACT.Length;i++)
		{
			UI_INVEN_ARTIFACT[i].SetActive(false);
		}
		UI_INVEN_ARTIFACT[ArtifactState].SetActive(true);
	}

	void SetUI_T()
	{
		// Sprite_T_Btn and UI_INVEN_ARTI_WEAPON are walked with one index, so they need the same
		// length. Book_State must index both.
		for(int i = 0 ; i< Sprite_T_Btn.Length; i++)
		{
			Sprite_T_Btn[i].color = Color.white;
			UI_INVEN_ARTI_WEAPON[i].SetActive(false);
		}
		Sprite_T_Btn[Book_State].color = Color.green;
		UI_INVEN_ARTI_WEAPON[Book_State].SetActive(true);
	}

	void Btn_T(int tnum_)
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		// tnum_ is used directly by SetUI_T as an index. Switching tabs keeps both selections
		// unchanged.
		Book_State = tnum_;
		SetUI_T();
	}
}
