/*
 * Runs the in-game session for one dungeon stage. Awake reads the chosen stage and difficulty from
 * PlayerPrefs. Each frame, Update switches the UI panels by the shared static Game_State,
 * refreshes the HUD from PlayerMoveScript, and while playing turns taps into calls on pots, gold
 * and gems. Pickup scripts add to GETGOLD, GETGEM and GET_SCROLL during play. When the state
 * reaches 9 or 10, the end branch runs once, guarded by Bool_GameEnd, to credit and save rewards,
 * record progress, stars and achievements, and send an analytics retention event. The navigation
 * methods save the potion count and then load another scene.
 */
using UnityEngine;
using IgaworksUnityAOS;

public class GameScript : MonoBehaviour
{
	//인게임 게임 진행상태
	//0 = GAMING	/ 1 = PAUSE // 9 = DEAD //10 = CLEAR

	public static GameScript instance;
	/// <summary>
	/// Shared with other scripts: PlayerEndCollider sets 8 and then 10, and MobileControll_Move
	/// only reads input while it is 0. INGAMESTATE also handles 2, 4 and 8 besides the values
	/// above; any other value leaves the panels as they are.
	/// </summary>
	public static int Game_State;

	public UILabel Label_DungeonNum;
	public UILabel Label_2X;
	public UILabel Label_AUTO;
	public UILabel Label_GOLD;
	/// <summary>
	/// Gold picked up this run. Item_Box adds to it, and it is credited to saved data only at game
	/// end.
	/// </summary>
	public int GETGOLD;
	public int GETGEM;
	public GameObject UI_AUTOUI;
	public UILabel Label_Potion;

	public int NowStage;

	//UI
	public GameObject UI_NORMAL;
	public GameObject UI_PAUSE;
	public GameObject UI_OVER;
	public GameObject UI_CLEAR;
	public GameObject UI_ADS;

	public UISprite[] Sprite_Star;
	public GameObject UI_BTN_NEXT;

	/// <summary>
	/// Set once the end-of-game branch has run, so rewards are credited and saved only once even
	/// though INGAMESTATE runs every frame.
	/// </summary>
	bool Bool_GameEnd;

	public UISlider Bar_Hp;
	public UILabel Label_Hp;

	public UILabel Label_ClearStage;
	public UILabel Label_GetGold;
	public UILabel Label_GetGold_Plus;
	public UILabel Label_GetGem;
	public UILabel Label_GetGold_Event;
	public GameObject Ob_Event;

	/// <summary>
	/// Per-grade scroll counts for this run. Start zeroes all five, but only indices 0 to 3 are
	/// shown and credited on clear.
	/// </summary>
	public int[] GET_SCROLL = new int[5];
	public UILabel[] Label_GetScroll = new UILabel[4];

	public int Difficlut;
	public UILabel Label_Difficult;

	/// <summary>
	/// Awake runs before any Start in the scene, so NowStage is ready when Map_Generate.Start reads
	/// it to build the map.
	/// </summary>
	void Awake(){
		instance = this;
		Difficlut = PlayerPrefs.GetInt("difficult");
		SetDifficult();
		NowStage = PlayerPrefs.GetInt("Stage");
		Debug.Log("THIS STAGE : " + NowStage);
		Bool_GameEnd = false;
		FrameManager.instance.SetFrame();
	}

	/// <summary>
	/// Any difficulty other than 0, 1 or 2 leaves the label unchanged.
	/// </summary>
	void SetDifficult(){
		switch(Difficlut){
		case 0:
			Label_Difficult.text = "NORMAL";
			Label_Difficult.color = Color.white;
			break;
		case 1:
			Label_Difficult.text = "HARD";
			Label_Difficult.color = Color.yellow;
			break;
		case 2:
			Label_Difficult.text= "HELL";
			Label_Difficult.color = Color.red;
			break;
		}

	}

	// Use this for initialization
	void Start ()
	{
		Game_State = 0;
		GETGOLD = 0;
		GETGEM = 0;
		GET_SCROLL [0] = 0;
		GET_SCROLL [1] = 0;
		GET_SCROLL [2] = 0;
		GET_SCROLL [3] = 0;
		GET_SCROLL [4] = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The state switch runs before the HUD refresh. Rays are cast only while the state is 0,
		// so taps do nothing when paused or after the run ends.
		INGAMESTATE ();
		CheckUI ();
		CheckBackBtn ();

		if(Game_State == 0)
			CheckRay ();
		
	}
	Ray ray;
	RaycastHit2D hit;
	/// <summary>
	/// Casts a 2D ray from the tap point. A tapped Pot receives Break_Pot, handled by Item_Pot, and
	/// a tapped Gold or Gem receives MagActive, handled by Gold_mag. Objects without those methods
	/// are ignored because a receiver is not required.
	/// </summary>
	void CheckRay(){
		if (Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = Physics2D.Raycast (ray.origin, ray.direction);
			
			if (hit.collider != null) {
				if(hit.collider.tag=="Pot"){
					hit.collider.gameObject.SendMessage ("Break_Pot", SendMessageOptions.DontRequireReceiver);
				}

			}
			if (hit.collider != null) {
				if(hit.collider.tag=="Gold"){
					hit.collider.gameObject.SendMessage ("MagActive", SendMessageOptions.DontRequireReceiver);
				}
				
			}
			if (hit.collider != null) {
				if(hit.collider.tag=="Gem"){
					hit.collider.gameObject.SendMessage ("MagActive", SendMessageOptions.DontRequireReceiver);
				}
				
			}
		}
	}

	void CheckBackBtn(){

	}

	

	/// <summary>
	/// Refreshed every frame in all states, so these labels follow the player's current auto, 2X
	/// and potion values.
	/// </summary>
	void CheckUI(){
		if (PlayerMoveScript.instance.AutoMove) {
						Label_AUTO.color = Color.green;
			UI_AUTOUI.SetActive(true);
				} else {
						Label_AUTO.color = Color.white;
			UI_AUTOUI.SetActive(false);
				}
		if (PlayerMoveScript.instance.Move2X) {
			Label_2X.color = Color.green;
				} else {
			Label_2X.color = Color.white;	
				}

		Label_Potion.text = "" + PlayerMoveScript.instance.POTION;
		Label_GOLD.text = "" + GETGOLD;
		Label_DungeonNum.text = "Dungeon " + NowStage + "F";
		Label_ClearStage.text = "DUNGEON " + NowStage + "F CLEAR";
	}

	void SetUI_HP(){
		// Cast to float before dividing so the ratio is not truncated: 45 HP of 60 gives 0.75
		// rather than 0.
		float Bar_Aim = (float)PlayerMoveScript.instance.HP / PlayerMoveScript.instance.Max_HP;
		Bar_Hp.value = Bar_Aim;

		Label_Hp.text = PlayerMoveScript.instance.HP + "/" + PlayerMoveScript.instance.Max_HP;
	}
	
	/// <summary>
	/// Called every frame, so each branch re-applies its panel visibility on every frame. Escape
	/// pauses in state 0, resumes in 1, and leaves to the lobby in 9 and 10.
	/// </summary>
	void INGAMESTATE(){
		switch(Game_State){
		case 0:
			UI_NORMAL.SetActive(true);
			UI_PAUSE.SetActive(false);
			UI_OVER.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_ADS.SetActive(false);
			SetUI_HP();
			if(Input.GetKeyDown(KeyCode.Escape))
				topause();
			break;
		case 1:
			UI_NORMAL.SetActive(false);
			UI_PAUSE.SetActive(true);
			UI_OVER.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_ADS.SetActive(false);
			if(Input.GetKeyDown(KeyCode.Escape))
				toresume();
			break;
		case 2:
			UI_NORMAL.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_OVER.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_ADS.SetActive(false);
			break;
		case 4:
			UI_NORMAL.SetActive(true);
			UI_PAUSE.SetActive(true);
			UI_OVER.SetActive(true);
			UI_CLEAR.SetActive(true);
			UI_ADS.SetActive(false);
			break;
		case 8:
			UI_NORMAL.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_OVER.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_ADS.SetActive(false);
			break;
		case 9: //게임오버
			UI_NORMAL.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_OVER.SetActive(true);
			UI_CLEAR.SetActive(false);
			UI_ADS.SetActive(true);
			// The Bool_GameEnd guard makes this block run on the first frame of state 9 only. A
			// defeat credits gold, gems and the bonus, but no scrolls and no clear progress.
			if(!Bool_GameEnd){
				Singleton<DataManager>.Instance.LoadData();
				CheckNextBtn();
				InGameBgm.instance.OFFBGM();
				// Gold, gems and the bonus are all skipped when the run's gold exceeds
				// DataBaseScript.MaxGetGold, while the save below still happens.
				if(GETGOLD<=DataBaseScript.instance.MaxGetGold){
					Singleton<DataManager>.Instance.gameData.gold+=GETGOLD;
					Singleton<DataManager>.Instance.gameData.gem+=GETGEM;
					// Integer percentage bonus from GET_GOLD: 250 gold at 20 gives 5000/100 = 50
					// extra.
					int gold_plus = GETGOLD * PlayerMoveScript.instance.GET_GOLD/100;
					Singleton<DataManager>.Instance.gameData.gold+=gold_plus;
				}
				Singleton<DataManager>.Instance.SaveData();
				Bool_GameEnd = true;
				Over_Set();
			}



			if(Input.GetKeyDown(KeyCode.Escape))
				tomain();
			
			break;
		case 10: //게임클리어
			UI_NORMAL.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_OVER.SetActive(false);
			UI_CLEAR.SetActive(true);
			UI_ADS.SetActive(true);
			// Runs on the first frame of state 10 only. Labels are filled before rewards are
			// credited. CheckStar must run before SaveData so that the star record it writes is
			// saved.
			if(!Bool_GameEnd){
				Singleton<DataManager>.Instance.LoadData();
				int gold_plus = GETGOLD * PlayerMoveScript.instance.GET_GOLD/100;

				// With no bonus the plus label is blanked, for example with GET_GOLD 0, or with 4
				// gold at 20 giving 80/100 = 0.
				if(gold_plus <=0){
					Label_GetGold_Plus.text = "";
					Label_GetGold.text = "" + GETGOLD;
				}else{
					Label_GetGold.text = "" + GETGOLD;
					Label_GetGold_Plus.text = "+" + gold_plus;
				}

				Label_GetGem.text = "" + GETGEM;

				// When the EVENT1 PlayerPrefs flag is 1, the event panel shows half the gold,
				// rounded down (125 for 250 gold), and the same amount is credited below.
				if(PlayerPrefs.GetInt("EVENT1")==1){
					Ob_Event.SetActive(true);
					Label_GetGold_Event.text = "+" + GETGOLD/2;
				}else{
					Ob_Event.SetActive(false);
				}

				CheckNextBtn();
				InGameBgm.instance.OFFBGM();

				// Scrolls are credited even when the gold cap below skips the gold and gem
				// rewards.
				Singleton<DataManager>.Instance.gameData.Scroll_Normal+=GET_SCROLL[0];
				Singleton<DataManager>.Instance.gameData.Scroll_Magic+=GET_SCROLL[1];
				Singleton<DataManager>.Instance.gameData.Scroll_Rare+=GET_SCROLL[2];
				Singleton<DataManager>.Instance.gameData.Scroll_Unique+=GET_SCROLL[3];
				if(GETGOLD<=DataBaseScript.instance.MaxGetGold){
					Singleton<DataManager>.Instance.gameData.gold+=GETGOLD;
					Singleton<DataManager>.Instance.gameData.gem+=GETGEM;

					int gold_plus2 = PlayerPrefs.GetInt("EVENT1")==1 ? GETGOLD/2 : 0;
					gold_plus = GETGOLD * PlayerMoveScript.instance.GET_GOLD/100;
					Singleton<DataManager>.Instance.gameData.gold+=gold_plus;
					Singleton<DataManager>.Instance.gameData.gold+=gold_plus2;
				}
				// Records the highest cleared stage per difficulty: ClearStage for 0, and
				// eventClear[1] or eventClear[2] for 1 and 2. A lower stage never lowers the
				// record.
				switch(Difficlut){
				case 0:
					if(Singleton<DataManager>.Instance.gameData.ClearStage<=NowStage){
						Singleton<DataManager>.Instance.gameData.ClearStage = NowStage;
					}
					break;
				case 1:
					if(Singleton<DataManager>.Instance.gameData.eventClear[1]<=NowStage){
						Singleton<DataManager>.Instance.gameData.eventClear[1] = NowStage;
					}
					break;
				case 2:
					if(Singleton<DataManager>.Instance.gameData.eventClear[2]<=NowStage){
						Singleton<DataManager>.Instance.gameData.eventClear[2] = NowStage;
					}
					break;
				}

				CheckStar();
				Singleton<DataManager>.Instance.SaveData();
				Bool_GameEnd = true;

				AchievemetSet();
				Claer_Set();
			}



			if(Input.GetKeyDown(KeyCode.Escape))
				tomain();
			break;
		}
	}

	void Claer_Set(){
		// Sends a retention event named SC plus the stage number, e.g. SC12. Over_Set sends SF the
		// same way on defeat.
		IgaworksUnityPluginAOS.Adbrix.retention("SC" + NowStage);
	}

	void Over_Set(){
		IgaworksUnityPluginAOS.Adbrix.retention("SF" + NowStage);
	}

	/// <summary>
	/// In either direction it pauses only if the state is still 0, so returning from the background
	/// never resumes play by itself.
	/// </summary>
	void OnApplicationPause (bool pauseStatus){
		if(pauseStatus){

			if(Game_State == 0)
				topause();

		}else{
			if(Game_State == 0)
				topause();
		}
	}

	/// <summary>
	/// Loads stored data, overwrites only the potion count from PlayerMoveScript, then saves. Each
	/// scene change below calls it first.
	/// </summary>
	void SaveData_Potion(){
		Singleton<DataManager>.Instance.LoadData();
		Singleton<DataManager>.Instance.gameData.player_potion = PlayerMoveScript.instance.POTION;
		Singleton<DataManager>.Instance.SaveData();
	}

	void CheckNextBtn(){
		// The next button shows only while a higher stage exists: with MaxStage 50, stage 49 shows
		// it and stage 50 hides it.
		if(Map_Generate.instance.MaxStage>NowStage){
			UI_BTN_NEXT.SetActive(true);
		}else{
			UI_BTN_NEXT.SetActive(false);
		}

		Label_GetScroll[0].text = "" + GET_SCROLL[0];
		Label_GetScroll[1].text = "" + GET_SCROLL[1];
		Label_GetScroll[2].text = "" + GET_SCROLL[2];
		Label_GetScroll[3].text = "" + GET_SCROLL[3];

	}

	void CheckStar(){
		// Rates the remaining HP percentage, truncated to an int: 45 of 60 HP is 75, giving 2
		// stars. Below 10 gives 0 stars, 10 to 29 gives one, 30 to 79 gives two, and 80 to 100
		// gives three.
		float i = (float)PlayerMoveScript.instance.HP / PlayerMoveScript.instance.Max_HP;
		int j = (int)(i*100);
		if(j<10){
			SetStarSprite(0);
		}

		if(j>=10 && j<30){
			SetStarSprite(1);
		}else if(j>=30 && j<80){
			SetStarSprite(2);
		}else if(j>=80 && j<=100){
			SetStarSprite(3);
		}
	}

	void SetStarSprite(int starnum){
		// Only normal difficulty stores stars, and only when the new count is higher than the
		// saved best for this stage index.
		if(Difficlut == 0 && starnum > Singleton<DataManager>.Instance.gameData.stageClear[NowStage])
			Singleton<DataManager>.Instance.gameData.stageClear[NowStage] = starnum;
		// One star fills the middle sprite only; two stars fill the first two.
		switch(starnum){
		case 0:
			Sprite_Star[0].spriteName = "star_empty";
			Sprite_Star[1].spriteName = "star_empty";
			Sprite_Star[2].spriteName = "star_empty";
			break;
		case 1:
			Sprite_Star[0].spriteName = "star_empty";
			Sprite_Star[1].spriteName = "star_full";
			Sprite_Star[2].spriteName = "star_empty";
			break;
		case 2:
			Sprite_Star[0].spriteName = "star_full";
			Sprite_Star[1].spriteName = "star_full";
			Sprite_Star[2].spriteName = "star_empty";
			break;
		case 3:
			Sprite_Star[0].spriteName = "star_full";
			Sprite_Star[1].spriteName = "star_full";
			Sprite_Star[2].spriteName = "star_full";
			break;


		}
	}

	void topause(){
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		// A time scale of 0 freezes physics and scaled-time waits while paused.
		Time.timeScale = 0;
		Game_State = 1;
	}

	void tomain(){
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		SaveData_Potion();
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		Application.LoadLevel("9_Loading_tolobby");
	}

	void toresume(){
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		// Restores the speed chosen by Move2X: 1.5 when on, 1 when off.
		Time.timeScale = 1;
		Game_State = 0;
		if(PlayerMoveScript.instance.Move2X == true){
			Time.timeScale = 1.5F;
		}else if(PlayerMoveScript.instance.Move2X == false){
			Time.timeScale = 1;
		}
	}

	void torestart(){
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		SaveData_Potion();
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		Application.LoadLevel("8_Loading_togame");
	}

	void toshop(){
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		SaveData_Potion();
		PlayerPrefs.SetInt("bgm",0);
		BGM_MANAGER.instance.SetBgm();
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		Application.LoadLevel("5_Weapon");
	}

	void tonext(){
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		SaveData_Potion();
		// Awake in the next game scene reads this key as NowStage, so the next load plays the
		// following stage.
		PlayerPrefs.SetInt("Stage",NowStage+1);
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		Application.LoadLevel("8_Loading_togame");
	}

	/// <summary>
	/// Posts the cleared stage to ranking slot 0, 2 or 3 by difficulty. It unlocks an achievement
	/// on stages 1, 10, 20, 30, 40 and 50, and sends a per-difficulty retention event prefixed SN,
	/// SH or SHE.
	/// </summary>
	void AchievemetSet(){

		switch(Difficlut){
		case 0:
			SocialManager.instance.RankEnd(0, NowStage);
			break;
		case 1:
			SocialManager.instance.RankEnd(2, NowStage);
			break;
		case 2:
			SocialManager.instance.RankEnd(3, NowStage);
			break;
		}
		

		if(NowStage==1)
		{
			SocialManager.instance.AchieveEnd(104);
		}
		else if(NowStage==10)
		{
			SocialManager.instance.AchieveEnd(105);
		}
		else if(NowStage==20)
		{
			SocialManager.instance.AchieveEnd(106);
		}
		else if(NowStage==30)
		{
			SocialManager.instance.AchieveEnd(107);
		}
		else if(NowStage==40)
		{
			SocialManager.instance.AchieveEnd(108);
		}
		else if(NowStage==50)
		{
			SocialManager.instance.AchieveEnd(109);
		}


		switch(Difficlut){
		case 0:		IgaworksUnityPluginAOS.Adbrix.retention("SN"+NowStage, "NOR_STAGE");
			break;
		case 1:		IgaworksUnityPluginAOS.Adbrix.retention("SH"+NowStage, "HARD_STAGE");	
			break;
		case 2:		IgaworksUnityPluginAOS.Adbrix.retention("SHE"+NowStage, "HELL_STAGE");
			break;
		}

		


	}
}
