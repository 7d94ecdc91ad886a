/*
 * Drives a stage-select screen: the player picks a difficulty, pages through map groups of ten
 * stages, and starts a stage by writing its number to the "Stage" preference and loading the
 * loading scene. Start restores the difficulty, derives the first map page from the saved stage
 * and builds that page. Update re-applies the normal-or-popup visibility each frame from
 * Select_State. Paging goes through SETMAPUI, which shows the matching entries of UI_N and UI_P,
 * toggles the lock image against DataManager's ClearStage and hides the arrow at either end. The
 * button handlers have no caller in this class.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;


public class Select_Script : MonoBehaviour {

	/// <summary>
	/// Upper limit that togame_recent clamps the next stage to.
	/// </summary>
	public int MAXSTAGE;


	/// <summary>
	/// 0 shows UI_NORMAL and 1 shows UI_POPUP; SETUI applies it every frame.
	/// </summary>
	int Select_State;
	/// <summary>
	/// Index of the shown map page; page n covers stages 10n to 10n+9 and indexes both UI_N and
	/// UI_P.
	/// </summary>
	int Select_Map_State;

	//OB
	public GameObject UI_NORMAL;
	public GameObject UI_POPUP;

	/// <summary>
	/// Parallel page arrays: SETMAPUI loops over UI_N's length and indexes UI_P the same way, so
	/// UI_P needs at least as many entries.
	/// </summary>
	public GameObject[] UI_N;
	public GameObject[] UI_P;

	public GameObject BTN_RIGHT;
	public GameObject BTN_LEFT;

	public GameObject OB_LOCKIMG;
	public GameObject[] BTN_START;



	//DIFF
	public int Select_Difficult;
	/// <summary>
	/// Three button sprites indexed by difficulty 0 to 2; the selected one is tinted green.
	/// </summary>
	public UISprite[] Sprite_DifficultBtn;
	public UILabel Label_Difficult;
	

	/// <summary>
	/// Button handler that stores the choice, then redraws and persists it through SetDifficultUI.
	/// </summary>
	void SelectDifficult(int d_int)
	{
		Select_Difficult=d_int;
		SetDifficultUI();
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
	}

	void SetDifficultUI()
	{
		switch(Select_Difficult)
		{
		case 0:
			Sprite_DifficultBtn[0].color=Color.green;
			Sprite_DifficultBtn[1].color=Color.white;
			Sprite_DifficultBtn[2].color=Color.white;

			// The label joins a per-difficulty language entry with a shared suffix entry.
			Label_Difficult.text=DataTableManager.Instance.GetLanguageData(45)+DataTableManager.Instance.GetLanguageData(203);
			Label_Difficult.color=Color.white;

			break;
		case 1:
			Sprite_DifficultBtn[0].color=Color.white;
			Sprite_DifficultBtn[1].color=Color.green;
			Sprite_DifficultBtn[2].color=Color.white;

			Label_Difficult.text=DataTableManager.Instance.GetLanguageData(46)+DataTableManager.Instance.GetLanguageData(203);
			Label_Difficult.color=Color.yellow;

			break;
		case 2:
			Sprite_DifficultBtn[0].color=Color.white;
			Sprite_DifficultBtn[1].color=Color.white;
			Sprite_DifficultBtn[2].color=Color.green;

			Label_Difficult.text=DataTableManager.Instance.GetLanguageData(47)+DataTableManager.Instance.GetLanguageData(203);
			Label_Difficult.color=Color.red;

			break;
		}
		// Saved even for values outside 0 to 2, which leave the sprites and label as they were.
		PlayerPrefs.SetInt("difficult",Select_Difficult);
	}



	/// <summary>
	/// Every difficulty reads the same "Stage" preference, so the starting page depends only on the
	/// saved stage.
	/// </summary>
	void SetStartStage()
	{
		int Start_stage=0;
		
		int NowDifficultNumber=PlayerPrefs.GetInt("difficult");
		
		switch(NowDifficultNumber)
		{
		case 0:
			Start_stage=PlayerPrefs.GetInt("Stage");
			break;
		case 1:
			Start_stage=PlayerPrefs.GetInt("Stage");
			break;
		case 2:
			Start_stage=PlayerPrefs.GetInt("Stage");
			break;
		}

		// Maps the stage to its ten-stage page: 37 gives page 3, 190 or more gives page 19, and
		// negatives fall into the first branch as page 0.
		if(Start_stage<10)
		{
			Select_Map_State=0;
		}
		else if(Start_stage>=10 && Start_stage<20)
		{
			Select_Map_State=1;
		}
		else if(Start_stage>=20 && Start_stage<30)
		{
			Select_Map_State=2;
		}
		else if(Start_stage>=30 && Start_stage<40)
		{
			Select_Map_State=3;
		}
		else if(Start_stage>=40 && Start_stage<50)
		{
			Select_Map_State=4;
		}
		else if(Start_stage>=50 && Start_stage<60)
		{
			Select_Map_State=5;
		}
		else if(Start_stage>=60 && Start_stage<70)
		{
			Select_Map_State=6;
		}
		else if(Start_stage>=70 && Start_stage<80)
		{
			Select_Map_State=7;
		}
		else if(Start_stage>=80 && Start_stage<90)
		{
			Select_Map_State=8;
		}
		else if(Start_stage>=90 && Start_stage<100)
		{
			Select_Map_State=9;
		}
		else if(Start_stage>=100 && Start_stage<110)
		{
			Select_Map_State=10;
		}
		else if(Start_stage>=110 && Start_stage<120)
		{
			Select_Map_State=11;
		}
		else if(Start_stage>=120 && Start_stage<130)
		{
			Select_Map_State=12;
		}
		else if(Start_stage>=130 && Start_stage<140)
		{
			Select_Map_State=13;
		}
		else if(Start_stage>=140 && Start_stage<150)
		{
			Select_Map_State=14;
		}
		else if(Start_stage>=150 && Start_stage<160)
		{
			Select_Map_State=15;
		}
		else if(Start_stage>=160 && Start_stage<170)
		{
			Select_Map_State=16;
		}
		else if(Start_stage>=170 && Start_stage<180)
		{
			Select_Map_State=17;
		}
		else if(Start_stage>=180 && Start_stage<190)
		{
			Select_Map_State=18;
		}
		else if(Start_stage>=190)
		{
			Select_Map_State=19;
		}

	}


	// Use this for initialization
	void Start () {

		// Difficulty is restored before SetDifficultUI draws it, and SetStartStage must run before
		// SETMAPUI, which indexes the page arrays with Select_Map_State.
		Select_Difficult=PlayerPrefs.GetInt("difficult");
		SetDifficultUI();
		Select_State=0;
		SetStartStage();
		SETMAPUI();
		FrameManager.instance.SetFrame();
	}
	
	/// <summary>
	/// Switches to the popup; the panels change on the next Update through SETUI.
	/// </summary>
	void topopup()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Select_State=1;
	}
	void tonormal()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Select_State=0;
	}

	// Update is called once per frame
	void Update () {
		// Re-applied every frame, so Select_State alone decides which panel is visible.
		SETUI();
	}

	/// <summary>
	/// Hides every page, then shows only the current one in both panels before refreshing the lock
	/// image and arrows.
	/// </summary>
	void SETMAPUI()
	{
		for(int i=0;i<UI_N.Length;i++)
		{
			UI_N[i].SetActive(false);
			UI_P[i].SetActive(false);
		}

		UI_N[Select_Map_State].SetActive(true);
		UI_P[Select_Map_State].SetActive(true);

		CheckNLockimg();
		CheckRLBTN();
	}

	/// <summary>
	/// Page n is unlocked once ClearStage reaches 10n, and page 0 is always open.
	/// </summary>
	void CheckNLockimg()
	{
		// For example, with ClearStage 25, page 2 shows no lock image while page 3 does.
		int clear_stage=Singleton<DataManager>.Instance.gameData.ClearStage;
		
		switch(Select_Map_State)
		{
		case 0:
			OB_LOCKIMG.SetActive(false);
			break;
		case 1:
			if(clear_stage>=10)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 2:
			if(clear_stage>=20)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 3:
			if(clear_stage>=30)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 4:
			if(clear_stage>=40)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 5:
			if(clear_stage>=50)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 6:
			if(clear_stage>=60)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 7:
			if(clear_stage>=70)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 8:
			if(clear_stage>=80)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 9:
			if(clear_stage>=90)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 10:
			if(clear_stage>=100)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 11:
			if(clear_stage>=110)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 12:
			if(clear_stage>=120)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 13:
			if(clear_stage>=130)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 14:
			if(clear_stage>=140)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 15:
			if(clear_stage>=150)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 16:
			if(clear_stage>=160)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 17:
			if(clear_stage>=170)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 18:
			if(clear_stage>=180)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		case 19:
			if(clear_stage>=190)
			{
				OB_LOCKIMG.SetActive(false);
			}
			else
			{
				OB_LOCKIMG.SetActive(true);
			}
			break;
		}
	}

	void CheckRLBTN()
	{
		// The right arrow stays visible until the last page of UI_N; with 20 pages it hides on
		// page 19.
		if(Select_Map_State<(UI_N.Length-1))
		{
			BTN_RIGHT.SetActive(true);
		}
		else
		{
			BTN_RIGHT.SetActive(false);
		}
		
		// The left arrow hides on page 0.
		if(Select_Map_State>0)
		{
			BTN_LEFT.SetActive(true);
		}
		else
		{
			BTN_LEFT.SetActive(false);
		}
	}

	void SETUI()
	{
		switch(Select_State)
		{
		case 0:
			UI_NORMAL.SetActive(true);
			UI_POPUP.SetActive(false);
			break;
		case 1:
			UI_NORMAL.SetActive(false);
			UI_POPUP.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Steps one page forward; only CheckRLBTN hiding the arrow at the end keeps the index inside
	/// UI_N.
	/// </summary>
	void btn_right()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Select_Map_State+=1;
		SETMAPUI();
	}
	void btn_left()
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Select_Map_State-=1;
		SETMAPUI();
	}

	/// <summary>
	/// Stores the stage number passed by the button as "Stage" before loading the next scene.
	/// </summary>
	void tostart(int S_Map_Number)
	{
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		PlayerPrefs.SetInt("Stage",S_Map_Number);
		Application.LoadLevel("8_Loading_togame");
	}

	void togame_recent()
	{
		// Next stage after the last cleared one, capped at MAXSTAGE: ClearStage 12 stores 13,
		// while ClearStage 41 with MAXSTAGE 40 stores 40.
		int stage=Singleton<DataManager>.Instance.gameData.ClearStage+1;
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		if(stage<MAXSTAGE)
		{
			PlayerPrefs.SetInt("Stage",stage);
		}
		else
		{
			PlayerPrefs.SetInt("Stage",MAXSTAGE);
		}
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.LoadLevel("8_Loading_togame");
	}
}
