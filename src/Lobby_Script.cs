/*
 * Runs the lobby as a small state machine: Lobby_State picks which one of nine panels is shown,
 * and Update reapplies that choice through SetUI every frame, so buttons and the back key only
 * change the number. Start copies stored options into the toggle sprites, may open a review prompt
 * and reports reached achievements. Option buttons flip PlayerPrefs keys and then refresh their
 * sprites. Scene buttons play a click before loading another scene. Cloud save and load need Play
 * Game Services sign-in, show the loading panel in state 8, and leave it through saveend, loadend
 * or loadend_error.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;
using System;

public class Lobby_Script : MonoBehaviour {


	public string URL_FACEBOOK;
	public string URL_COMMU;
	public string URL_NAVER;
	
	public string URL_REVIEW;
	
	public GameObject PLAYER3DOB;
	
	public GameObject UI_NORMAL;
	public GameObject UI_OPTION;
	public GameObject UI_GPC;
	public GameObject UI_REVIEW;
	public GameObject UI_EXIT;
	
	public GameObject UI_SAVE_INVEN;
	public GameObject UI_SAVE;
	public GameObject UI_LOAD;
	public GameObject UI_LOADING;
	
	public UISprite SPRITE_BGM;
	public UISprite SPRITE_EFFECT;
	public UISprite SPRITE_ITEMFAST;
	
	/// <summary>
	/// Which panel is shown: 0 lobby, 1 options, 2 GPC, 3 review prompt, 4 exit confirm, 5 save or
	/// load choice, 6 save confirm, 7 load confirm, 8 loading. Any other value leaves every panel
	/// as it was.
	/// </summary>
	private int Lobby_State;	
	
	
	/// <summary>
	/// Stored in INFOR_STATE. A value of 0 shows the first side panel and the arrow circle, and
	/// only then does tostart_circle work; a value of 1 shows the second panel and hides the arrow.
	/// </summary>
	private int Infor_State;
	
	public GameObject[] UI_INFOR_SIDE;
	public GameObject UI_ARROW_AIM_CIRCLE;
	
	public string MOREGAMES;

	public GameObject Btn_Speacial;

	public GameObject BTN_NAVER;
	public GameObject BTN_COMU;



	// Use this for initialization
	void Start () {
		
		// 인포 활성화 비활성화 상태 체크
		Infor_State = PlayerPrefs.GetInt("INFOR_STATE");
		SetUI_Infor_Side();
		
		

		
		// Set before CheckReview, which may raise it to 3, so that the review prompt is the first
		// screen shown.
		Lobby_State = 0;		
		CheckBGM();
		CheckSpeacial();

		SocialManager.instance.RankEnd(1,0);



		CheckReview();		
		CheckItemFast();


		FrameManager.instance.SetFrame();
		CheckAchieve_All();

		CheckNaver();
	}


	void CheckNaver()
	{
		if(PlayerPrefs.GetInt("Language") == 1) // 한국어일 경우
		{
			BTN_NAVER.SetActive(true);
			BTN_COMU.SetActive(false);


		}else{
			BTN_NAVER.SetActive(false);
			BTN_COMU.SetActive(true);
		}
	}
	
	void CheckReview()
	{
		
		// Random.Range with ints excludes the top value, so the roll is 0 to 99, and the <= 30
		// test passes for 31 of 100 values.
		int Temp_SRC = UnityEngine.Random.Range(0,100);
		
		// The prompt can appear only while REVIEW is 0 and at least 5 stages are cleared. toreview
		// and tox_review set REVIEW to 1 for good.
		if(PlayerPrefs.GetInt("REVIEW") == 0)
		{
			if(Temp_SRC <= 30)
			{
				if(Singleton<DataManager>.Instance.gameData.ClearStage >= 5)
				{
					Lobby_State = 3;
				}				
			}			
		}
	}
	
	
	
	void CheckBGM()
	{
		// For both sound keys 0 means on, so a key that was never stored counts as on.
		if(PlayerPrefs.GetInt("bgmoff") == 0)
		{
			// ON
			SPRITE_BGM.spriteName = "BTN_ON";
			
		}else{
			// OFF
			SPRITE_BGM.spriteName = "BTN_OFF";
		}
		
		if(PlayerPrefs.GetInt("effectoff") == 0)
		{
			// ON
			SPRITE_EFFECT.spriteName = "BTN_ON";
			
		}else{
			// OFF
			SPRITE_EFFECT.spriteName = "BTN_OFF";
		}
	}
	
	
	void CheckItemFast()
	{
		// Unlike the sound keys, 0 here means off. UI_MOVE_Weapon reads the same key and plays at
		// speed 5 when it is not 0.
		if(PlayerPrefs.GetInt("ITEMFAST") == 0)
		{
			// OFF
			SPRITE_ITEMFAST.spriteName = "BTN_OFF";
			
		}else{
			// ON
			SPRITE_ITEMFAST.spriteName = "BTN_ON";
		}
	}

	
	// Update is called once per frame
	void Update () {
		
		// 뒤로가기 버튼
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Back from the lobby opens the exit confirm, and back from states 1 to 5 returns to
			// the lobby. States 6, 7 and 8 have no branch, so the back key does nothing in the
			// save or load confirm or while loading.
			if(Lobby_State == 0)
			{				
				// EXIT 버튼으로 전화
				Lobby_State = 4;				
				
				
			}else if(Lobby_State == 1){
				// OPTION은 BACK 버튼으로 전환
				Lobby_State = 0;
				
			}else if(Lobby_State == 2){
				// GPC도 BACK 버튼으로 전환
				Lobby_State = 0;
			}else if(Lobby_State == 3){
				// 리뷰도 BACK 버튼으로 전환
				Lobby_State = 0;
			}else if(Lobby_State == 4){
				// EXIT 화면은 BACK으로 이동
				Lobby_State = 0;
			}else if(Lobby_State == 5){
				// SAVE SELECT
				Lobby_State = 0;
			}
		}
		
		
		
		
		// Runs every frame, so if a panel is switched on or off elsewhere, it is set back to match
		// Lobby_State on the next frame.
		SetUI();
	}
	
	
	
	
	void SetUI()
	{
		
		// Each case turns on exactly one panel, and the player model shows only in state 0.
		switch (Lobby_State) {
		case 0: // 기본
			
			PLAYER3DOB.SetActive(true);
			
			UI_NORMAL.SetActive(true);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_SAVE_INVEN.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_LOADING.SetActive(false);
			
			break;
		case 1: // 옵션 버튼
			
			PLAYER3DOB.SetActive(false);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(true);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_SAVE_INVEN.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_LOADING.SetActive(false);
			
			break;
		case 2: // GPC 확인
			
			
			PLAYER3DOB.SetActive(false);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(true);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_SAVE_INVEN.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_LOADING.SetActive(false);
			
			break;
		case 3: // 리뷰 유도
			
			
			PLAYER3DOB.SetActive(false);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(true);
			UI_EXIT.SetActive(false);
			UI_SAVE_INVEN.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			
			UI_LOADING.SetActive(false);
			
			break;
		case 4: // 게임 종료
			
			

			PLAYER3DOB.SetActive(false);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(true);
			UI_SAVE_INVEN.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_LOADING.SetActive(false);
			
			break;
		case 5: // 계정 연값 SIDE 보여주기!
			
			
			
			PLAYER3DOB.SetActive(false);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_SAVE_INVEN.SetActive(true);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_LOADING.SetActive(false);
			
			break;
		case 6: // 계정 연동 저장 확인
			
			PLAYER3DOB.SetActive(false);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_SAVE_INVEN.SetActive(false);
			UI_SAVE.SetActive(true);
			UI_LOAD.SetActive(false);
			UI_LOADING.SetActive(false);
			
			break;
		case 7: // 계정 연동 로드 확인
			
			
			PLAYER3DOB.SetActive(false);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_SAVE_INVEN.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(true);
			UI_LOADING.SetActive(false);
			
			break;
		case 8: // 계정 연동 중일때!
			
			
			PLAYER3DOB.SetActive(false);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_SAVE_INVEN.SetActive(false);
			UI_SAVE.SetActive(false);
			UI_LOAD.SetActive(false);
			UI_LOADING.SetActive(true);
			
			break;
		}
		
	}
	
	void SetUI_Infor_Side(){ // UI 액티브
		
		// UI_INFOR_SIDE must hold at least two objects. Values other than 0 and 1 change nothing.
		switch (Infor_State) {
		case 0: // 활성
			
			
			UI_INFOR_SIDE[0].SetActive(true);
			UI_INFOR_SIDE[1].SetActive(false);
			UI_ARROW_AIM_CIRCLE.SetActive(true);
			
			
			break;
		case 1: // 비활성
			
			UI_INFOR_SIDE[0].SetActive(false);
			UI_INFOR_SIDE[1].SetActive(true);
			UI_ARROW_AIM_CIRCLE.SetActive(false);
			break;

		}
	}
	
	
	
	/// <summary>
	/// Opens any panel by its state number, using the numbering of Lobby_State.
	/// </summary>
	void Btn_Lobby_(int i)
	{
		
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
		Lobby_State = i;
	}
	
	
	void toweapon()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.LoadLevel("5_Weapon");
	}
	
	void tochar()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.LoadLevel("6_Character");
	}
	
	void toitemshop()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		// Stored before the load, so the value is already in PlayerPrefs when the shop scene
		// starts.
		PlayerPrefs.SetInt("ITEMSHOP",2);
		Application.LoadLevel("11_ItemShop");
	}
	
	void tomine()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.LoadLevel("10_Mine");
	}
	
	void toplay()
	{
		
		
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.LoadLevel("7_Select");
	}

	/// <summary>
	/// Loads stage select only while Infor_State is 0, the state in which the arrow circle is
	/// shown; otherwise the press is ignored.
	/// </summary>
	void tostart_circle()
	{
		// 화살표 비활성화상태면 넘어가지 않기
		if(Infor_State == 0){
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
			Application.LoadLevel("7_Select");
		}else{
			
			// 기능 비활성화!
		}

	}
	
	void tofacebook()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.OpenURL(URL_FACEBOOK);
		
	}
	/// <summary>
	/// Language 1 gets URL_NAVER and every other language gets URL_COMMU, matching the button that
	/// CheckNaver shows.
	/// </summary>
	void tocommu()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
		if(PlayerPrefs.GetInt("Language") == 1)// 한국어인 경우
		{
			Application.OpenURL(URL_NAVER);
		}else{
			Application.OpenURL(URL_COMMU);
		}
		
	}

	/// <summary>
	/// Opens nothing unless Language is 1.
	/// </summary>
	void tonaver()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
		if(PlayerPrefs.GetInt("Language") == 1)// 한국어인 경우
		{
			Application.OpenURL(URL_NAVER);
		}
		
	}
	
	
	void toreview()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.OpenURL(URL_REVIEW);		
		// Marks the review as done, so CheckReview stops offering the prompt.
		PlayerPrefs.SetInt("REVIEW",1);
	}
	
	void tox()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Lobby_State = 0;
	}
	
	void tox_review()
	{
		
		// Declining also sets REVIEW, unlike plain tox, so the prompt is never offered again.
		PlayerPrefs.SetInt("REVIEW",1);
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Lobby_State = 0;
	}
	
	/// <summary>
	/// Ends the IGAWorks session before calling Quit.
	/// </summary>
	void toexit ()
	{
		// 앱 종료시 로깅 종료
		IgaworksUnityPluginAOS.Common.endSession();
		
		Application.Quit();
	}
	
	
	void toachieve()
	{		
		// Without sign-in this only starts authentication, so the player must press again to see
		// achievements.
		if(Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.showAchievements();
		}else{
			Prime31.PlayGameServices.authenticate();
		}
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
	}
	
	void toleader()
	{		
		// Same sign-in fallback as toachieve.
		if(Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.showLeaderboards();
		}else{
			Prime31.PlayGameServices.authenticate();
		}
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
	}
	
	
	
	void BTN_BGM()
	{
		// Flips bgmoff between 0 and 1, refreshes the sprites, then has BGM_MANAGER apply the new
		// setting.
		if(PlayerPrefs.GetInt("bgmoff") == 0)
		{
			
			PlayerPrefs.SetInt("bgmoff",1);
			
		}else{
			
			PlayerPrefs.SetInt("bgmoff",0);
		}
		
		CheckBGM();			
		BGM_MANAGER.instance.SetBgm();
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
	}
	
	void BTN_EFFECT()
	{
		if(PlayerPrefs.GetInt("effectoff") == 0)
		{
			PlayerPrefs.SetInt("effectoff",1);
		}else{
			PlayerPrefs.SetInt("effectoff",0);
		}
		
		// CheckBGM refreshes both sound sprites, including the effect one.
		CheckBGM();
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
	}
	
	
	
	void BTN_ITEMFAST(){ // 획득속도 향상
		
		
		if(PlayerPrefs.GetInt("ITEMFAST") == 0)
		{
			PlayerPrefs.SetInt("ITEMFAST",1);
			
		}else{
			PlayerPrefs.SetInt("ITEMFAST",0);
			
		}
		
		
		CheckItemFast();
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
	}

		
	/// <summary>
	/// Stores the chosen language index and reloads 3_Lobby. Main_DataReset resets any index of 8
	/// or more to 0.
	/// </summary>
	void BTN_LANGUAGE(int i)
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		PlayerPrefs.SetInt("Language",i);
		Application.LoadLevel("3_Lobby");
	}
	
	void toarti()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.LoadLevel("12_Artifact");
	}
	
	
	
	void tomoregames()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.OpenURL(MOREGAMES);
	}
	
	
	void tosave_inven()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Lobby_State = 5;
	}
	
	
	void to_s_save()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Lobby_State = 6;
	}
	
	
	void to_s_load()
	{		
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Lobby_State = 7;
	}
	
	/// <summary>
	/// Starts the cloud save and shows the loading panel, which stays until saveend returns to the
	/// lobby, since the back key cannot leave state 8. Without sign-in it only starts
	/// authentication and leaves the state unchanged.
	/// </summary>
	void tosave()
	{
		
		if(Prime31.PlayGameServices.isSignedIn())
		{
			
			Singleton<DataManager>.Instance.SaveData_Cloud();
			Lobby_State = 8;
			
		}else{
			
			Prime31.PlayGameServices.authenticate();
		}
		
	}
	
	
	/// <summary>
	/// Requests the named snapshot with the same sign-in fallback as tosave, and the result ends in
	/// loadend or loadend_error.
	/// </summary>
	void toload()
	{
		
		if(Prime31.PlayGameServices.isSignedIn())
		{
			
			Prime31.PlayGameServices.loadSnapshot("UD_DNPH");
			Lobby_State = 8;
			
		}else{			
			Prime31.PlayGameServices.authenticate();
		}
		
	}
	
	void saveend()
	{
		
		EffectManager.instance.SystemMessage("Data Save(Complete)",1);
		Lobby_State = 0;
		
	}
	
	/// <summary>
	/// Applies the downloaded string through DataManager. Lobby_State stays 8, so the loading panel
	/// remains during the 1.5 second wait before 3_Lobby is loaded, instead of a return to state 0.
	/// </summary>
	void loadend(string getdata_)
	{
		
		
		EffectManager.instance.SystemMessage("Data Load(Complete)",1);		
		Singleton<DataManager>.Instance.LoadData_Cloud(getdata_);
		
		
		StartCoroutine("LoadWaitScene");
		
		
	}
	
	IEnumerator LoadWaitScene()
	{		
		yield return new WaitForSeconds(1.50f);		
		Application.LoadLevel("3_Lobby");		
	} 
	
	void loadend_error()
	{
		EffectManager.instance.SystemMessage("hasDataAvailable",2);
		Lobby_State = 0;
		
	}
	
	/// <summary>
	/// Steps back from the save or load confirm to the choice panel, state 5, not to the lobby.
	/// </summary>
	void tox_data()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
		Lobby_State = 5;
	}
	
	
	

	void CheckSpeacial()
	{
		if(PlayerPrefs.GetInt("Speacial_Inapp_1") == 0 || PlayerPrefs.GetInt("Speacial_Inapp_2") == 0)
		{
			Btn_Speacial.SetActive(false);
		}else{
			Btn_Speacial.SetActive(false);
		}
	}

	
	
	// 도전 과제 맥스 달성했는지 체크후 도전과제 주기
	void CheckAchieve_All()
	{
		// Runs on every lobby start while signed in, so reached goals are reported again each
		// time. UpgradeLv needs at least four entries.
		if(Prime31.PlayGameServices.isSignedIn()) // 도전과제 체크
		{
			
			int TempInt_Pro1 = Singleton<DataManager>.Instance.gameData.UpgradeLv[3];			
			if(TempInt_Pro1 >= 10)
			{
				SocialManager.instance.AchieveEnd(13);
			}			
			
			int TempInt_Pro2 = Singleton<DataManager>.Instance.gameData.UpgradeLv[2];			
			if(TempInt_Pro2 >= 10)
			{
				SocialManager.instance.AchieveEnd(12);
			}			
			
			
			// The stage checks are separate ifs, so they add up: a ClearStage of 25 unlocks the 1,
			// 10 and 20 stage achievements.
			int TempInt_Stage = Singleton<DataManager>.Instance.gameData.ClearStage;
			
			// >> 1,10,20,30,40,50
			if(TempInt_Stage >= 1)
			{
				Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_STAGE_1", true);
			}
			if(TempInt_Stage >= 10)
			{
				Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_STAGE_10", true);
			}
			if(TempInt_Stage >= 20)
			{
				Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_STAGE_20", true);
			}
			if(TempInt_Stage >= 30)
			{
				Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_STAGE_30", true);
			}
			if(TempInt_Stage >= 40)
			{
				Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_STAGE_40", true);
			}
			if(TempInt_Stage >= 50)
			{
				Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_STAGE_50", true);
			}
		}
	}


	
	/// <summary>
	/// Stores 1, which SetUI_Infor_Side treats as the second panel with the arrow hidden, then
	/// reads it back into Infor_State.
	/// </summary>
	void toinforactive()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
		PlayerPrefs.SetInt("INFOR_STATE",1);
		Infor_State = PlayerPrefs.GetInt("INFOR_STATE");
		SetUI_Infor_Side();		

	}
	
	/// <summary>
	/// Stores 0, which shows the first panel and the arrow.
	/// </summary>
	void toinfordeactive()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		
		PlayerPrefs.SetInt("INFOR_STATE",0);
		Infor_State = PlayerPrefs.GetInt("INFOR_STATE");
		SetUI_Infor_Side();
		
	}
	
	void tobook()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.LoadLevel("13_Book");
	}
	
}
