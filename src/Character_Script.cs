/*
 * Runs the character selection screen. Tapping a character calls SetChar, which previews that
 * character on Playerob and redraws the price, name, skills and the buy, select or selected
 * button. Select stores the choice under the Character key, and tobuy spends gems to unlock the
 * character. SETUI is the single redraw path and follows every change to SelectedChar or
 * ownership.
 */
using UnityEngine;
using JsonFx.Json;
using UnityEngine.Advertisements;

public class Character_Script : MonoBehaviour {
	
	/// <summary>
	/// Gem cost per character, indexed the same way as SPRITE_CHARBTN and CharHave.
	/// </summary>
	public int[] Char_Price;

	public UISprite[] SPRITE_CHARBTN;
	public GameObject[] Ob_Lockimg;
	public GameObject[] Ob_SelectLabel;
	public int SelectedChar;
	public GameObject Playerob;
	public GameObject BTN_BUY;
	public GameObject BTN_SELECT;
	public GameObject BTN_SELECTED;
	public UILabel  Label_Price;

	//추가
	public UILabel Label_HeroName;
	//추가
	public 	UISprite[] SPRTIE_SKILLIMG = new UISprite[3];
	public 	UILabel[] Label_SkillName = new UILabel[3];
	public 	UILabel[] Label_SkillText = new UILabel[3];

	// Use this for initialization
	void Start () {
		SelectedChar = PlayerPrefs.GetInt("Character");
		SETUI();
		FrameManager.instance.SetFrame();
	}


	void SetSkill()
	{
		// Expects at least three skill ids. PlayerSkillText gives the name at [0] and the
		// description at [1], and each id also names its icon, e.g. id 12 becomes S12.
		int[] cskill = DataBaseScript.instance.PlayerCharacterSkillGet(SelectedChar);

		Label_SkillName[0].text= "" + DataBaseScript.instance.PlayerSkillText(cskill[0])[0];
		Label_SkillName[1].text= "" + DataBaseScript.instance.PlayerSkillText(cskill[1])[0];
		Label_SkillName[2].text= "" + DataBaseScript.instance.PlayerSkillText(cskill[2])[0];
		float playercooldown1_ = DataBaseScript.instance.PlayerSkillCooldown(cskill[0]);
		float playercooldown2_ = DataBaseScript.instance.PlayerSkillCooldown(cskill[1]);
		float playercooldown3_ = DataBaseScript.instance.PlayerSkillCooldown(cskill[2]);
		Label_SkillText[0].text="" + DataBaseScript.instance.PlayerSkillText(cskill[0])[1]+"\n(Cooldown:"+playercooldown1_+")";
		Label_SkillText[1].text="" + DataBaseScript.instance.PlayerSkillText(cskill[1])[1]+"\n(Cooldown:"+playercooldown2_+")";
		Label_SkillText[2].text="" + DataBaseScript.instance.PlayerSkillText(cskill[2])[1]+"\n(Cooldown:"+playercooldown3_+")";

		SPRTIE_SKILLIMG[0].spriteName = "S"+cskill[0];
		SPRTIE_SKILLIMG[1].spriteName = "S"+cskill[1];
		SPRTIE_SKILLIMG[2].spriteName = "S"+cskill[2];
	}
	void CheckHave()
	{
		for(int i = 0; i<SPRITE_CHARBTN.Length;i++)
		{
			// The lock icon shows exactly for characters not owned. All select labels are cleared
			// here, and only the stored character's label is turned back on.
			if(Singleton<DataManager>.Instance.gameData.CharHave[i])
			{
				Ob_Lockimg[i].SetActive(false);
			}
			else
			{
				Ob_Lockimg[i].SetActive(true);
			}
			Ob_SelectLabel[i].SetActive(false);
		}
		int charnum_ = PlayerPrefs.GetInt("Character");
		Ob_SelectLabel[charnum_].SetActive(true);
		
		// Owned and stored gives Selected; owned but not stored gives Select; not owned gives Buy.
		if(Singleton<DataManager>.Instance.gameData.CharHave[SelectedChar])
		{
			if( SelectedChar == PlayerPrefs.GetInt("Character"))
			{
				BTN_SELECT.SetActive(false);
				BTN_BUY.SetActive(false);
				BTN_SELECTED.SetActive(true);
			}
			else
			{
				BTN_SELECT.SetActive(true);
				BTN_BUY.SetActive(false);
				BTN_SELECTED.SetActive(false);
			}
		}
		else
		{
			BTN_SELECT.SetActive(false);
			BTN_BUY.SetActive(true);
			BTN_SELECTED.SetActive(false);
		}
	}


	void SETUI()
	{
		for(int i=0; i< SPRITE_CHARBTN.Length;i++)
		{
			SPRITE_CHARBTN[i].color = Color.white;
		}

		SPRITE_CHARBTN[SelectedChar].color = Color.green;

		Label_Price.text = Char_Price[SelectedChar]+"";

	


		CheckHave();
		SetSkill();

		SetCharName();
	}//SETUI

	void SetCharName(){
		Label_HeroName.text =  ""+ DataBaseScript.instance.HeroName[SelectedChar];
	}

	void SetChar( int  charnum  )//Btn_SamlpeScript
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		SelectedChar = charnum;
		// Previews the tapped character without saving it; only Select writes it to PlayerPrefs.
		Playerob.SendMessage("SetChar",charnum,SendMessageOptions.DontRequireReceiver);
		SETUI();
	}//Btn_SamlpeScript

	void Select()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		PlayerPrefs.SetInt("Character",SelectedChar);
		SETUI();
	}


	//Btn_BUY

	void tobuy(){
		// Reloads the saved data so the gem check uses the saved balance.
		Singleton<DataManager>.Instance.LoadData();
		if(Singleton<DataManager>.Instance.gameData.gem >= Char_Price[SelectedChar])
		{
			// Gems drop by the price and ownership is set and saved before SETUI, so the buy
			// button turns into Select. Message entries 289 and 290 are shown for success and
			// failure.
			Singleton<DataManager>.Instance.gameData.gem-= Char_Price[SelectedChar];
			Singleton<DataManager>.Instance.gameData.CharHave[SelectedChar]=true;
			Singleton<DataManager>.Instance.SaveData();
			SETUI();
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
			string temp_systemmessage = ""+DataTableManager.Instance.GetLanguageData(289);
			EffectManager.instance.SystemMessage(temp_systemmessage,7);
			
			SocialManager.instance.AchieveEnd(14);
		}
		else
		{
			EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
			//시스템 메세지
			string temp_systemmessage = ""+DataTableManager.Instance.GetLanguageData(290);
			EffectManager.instance.SystemMessage(temp_systemmessage,6);
		}
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
