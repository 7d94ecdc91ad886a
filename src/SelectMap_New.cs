/*
 * Drives the stage-select screen. On load it restores the saved difficulty and stage, highlights
 * the difficulty button, sets the difficulty label and scrolls the world map to the ten-stage
 * block holding the saved stage. Handlers switch between the stage-button grid (state 0) and one
 * stage's popup (state 1), change difficulty and rerun the setup steps, or save the choice and
 * load the loading scene.
 */
using UnityEngine;


public class SelectMap_New : MonoBehaviour
{
    public static SelectMap_New instance;


    [HideInInspector]
    public int Selectmap_State;//0:전체보기 1:스테이지에 대한 정보
    [HideInInspector]
    public int SelectedMap;
    [HideInInspector]
    public int Diffi = 0; //0:normal 1:hard 2:Dungeon
    [HideInInspector]
    public int MaxMap;
    [HideInInspector]
    public int NowMap;
    public UILabel Label_Difficult;

    public GameObject UI_WORLDMAP_ALL;


    public GameObject OB_worldmap_Pos;


    //--{stage btn 전체}--
    public GameObject UI_POPUP;
    public BoxCollider ColliderScroll_Par;
    public BoxCollider[] ColliderScroll;
    public GameObject[] UI_SelectMapBtn;


    //--{난이도}--
    public GameObject BTN_DIFFIBTN;
    
    public UISprite[] Sprite_DiffiBtn;

    public GameObject[] UI_STAGESELECT;
    public float[] POS_Y_SCROLL;


    void Awake()
    {
        instance = this;

        Selectmap_State = 0;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts on difficulty 0
        // and stage 0.
        Diffi = PlayerPrefs.GetInt("difficult");
        MaxMap = 0;
        NowMap = PlayerPrefs.GetInt("Stage");
        SelectedMap = 0;
        SetUI();
        SET_UI_Diffi();

        SETUI_WORLDMAP_ONOFF();


        SetScrollPos();



    }

    void SetScrollPos()
    {


      
        // Integer division gives ten stages per block: stage 25 gives 24/10 = 2, and stage 0 gives
        // -1/10 = 0 because C# truncates toward zero; POS_Y_SCROLL needs an entry for every block
        // reached.
        int Pos = (NowMap - 1) / 10;



        Debug.Log("POS : " + Pos);
        Debug.Log("NOWSTAGE : " + NowMap);

        OB_worldmap_Pos.transform.localPosition = new Vector3(0, POS_Y_SCROLL[Pos], 0);
    }
    #region
    void SetUI()
    {
        switch (Selectmap_State)
        {
            case 0:
                for (int i = 0; i < UI_SelectMapBtn.Length; i++)
                {
                    ColliderScroll[i].enabled = true;
                    UI_SelectMapBtn[i].SetActive(true);
                }
                ColliderScroll_Par.enabled = true;
                BTN_DIFFIBTN.SetActive(true);
                UI_POPUP.SetActive(false);
                break;
            case 1:
                for (int i = 0; i < UI_SelectMapBtn.Length; i++)
                {
                    ColliderScroll[i].enabled = false;
                    UI_SelectMapBtn[i].SetActive(false);
                }
                ColliderScroll_Par.enabled = false;

                SET_UI_POPUPUI();


                BTN_DIFFIBTN.SetActive(false);

                UI_POPUP.SetActive(true);
                break;
            default:
                break;
        }
    }

    void SET_UI_POPUPUI()
    {
        for(int i = 0 ; i < UI_STAGESELECT.Length ; i++){
            UI_STAGESELECT[i].SetActive (false);
        }
        // Only the panel at SelectedMap stays visible, so SelectedMap must index UI_STAGESELECT.
        UI_STAGESELECT[SelectedMap].SetActive(true);
    }

	#endregion

    void SET_UI_Diffi()
    {
        for (int i = 0; i < this.Sprite_DiffiBtn.Length; i++)
        {
            Sprite_DiffiBtn[i].color = Color.white;
        }

        // Diffi indexes the buttons directly, so it must stay within Sprite_DiffiBtn.
        Sprite_DiffiBtn[this.Diffi].color = Color.green;

        switch (Diffi)
        {
            case 0:
                // Difficulty 0 takes MaxMap from ClearStage and the others from eventClear; each
                // label joins two language entries and gets its own tint.
                MaxMap = Singleton<DataManager>.Instance.gameData.ClearStage;
                Label_Difficult.text = DataTableManager.Instance.GetLanguageData(45) + DataTableManager.Instance.GetLanguageData(203);
                Label_Difficult.color = Color.white;
                break;
            case 1:
                MaxMap = Singleton<DataManager>.Instance.gameData.eventClear[1];
                Label_Difficult.text = DataTableManager.Instance.GetLanguageData(46) + DataTableManager.Instance.GetLanguageData(203);
                Label_Difficult.color = Color.yellow;
                break;
            case 2:
                MaxMap = Singleton<DataManager>.Instance.gameData.eventClear[2];
                Label_Difficult.text = DataTableManager.Instance.GetLanguageData(47) + DataTableManager.Instance.GetLanguageData(203);
                Label_Difficult.color = Color.red;
                break;
        }


    }

    void SETUI_WORLDMAP_ONOFF()
    {
        // Turning the map root off and on makes Unity rerun OnDisable and OnEnable on active
        // components beneath it.
        this.UI_WORLDMAP_ALL.SetActive(false);
        this.UI_WORLDMAP_ALL.SetActive(true);
    }

    #region

    void tomap(int selectnum_)
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        Selectmap_State = 1;
        SelectedMap = selectnum_;
        SetUI();
        
    }
    void todiffi(int diffinum_)
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        // Repeats the Awake steps except SetUI, so the current grid or popup state is kept.
        Diffi = diffinum_;
        SET_UI_Diffi();
        SETUI_WORLDMAP_ONOFF();
        SetScrollPos();
    }
    void tox()
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        Selectmap_State = 0;
        SetUI();
    }
    #endregion
    void tostart(int S_Map_Number)
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
        // These are the keys Awake reads, so returning reopens the same block and difficulty.
        PlayerPrefs.SetInt("Stage", S_Map_Number);
        PlayerPrefs.SetInt("difficult", Diffi);

        Application.LoadLevel("8_Loading_togame");
    }


    void torank()
    {
        // Difficulty 0 to 2 passes the same index; any other value shows nothing.
        switch (Diffi)
        {
            case 0:
                SocialManager.instance.ShowRank(0);
                break;
            case 1:
                SocialManager.instance.ShowRank(1);
                break;
            case 2:
                SocialManager.instance.ShowRank(2);
                break;
            default:
                break;
        }
    }

  

   
}
