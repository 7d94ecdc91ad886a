using UnityEngine;

public class Mine_Script : MonoBehaviour
{

    public UISprite[] Sprite_Btn;

    public UnityEngine.GameObject[] UI_ALL;

    public int State_Mine;
    public UnityEngine.GameObject BTN_START;
    public UnityEngine.GameObject BTN_GETGEM;

    public UILabel LABEL_GETGEM;
	public UILabel LABEL_REGENGEM;
	public UILabel LABEL_MAXGEM;

    public Animator MinerAni;
    public UnityEngine.GameObject FX_HIT_STONE;

    // Use this for initialization
    void Start()
    {
        State_Mine = 0;

        if (MineManager.Instance.Mine_Active)
        {
            MinerAni.SetBool("Work", true);
            FX_HIT_STONE.SetActive(true);
        }
        else
        {
            MinerAni.SetBool("Work", false);
            FX_HIT_STONE.SetActive(false);
        }

        FrameManager.instance.SetFrame();
        SetUI_UI_FLAME();

    }

    // Update is called once per frame
    void Update()
    {

        SetUI();
    }
    /// <summary>
    /// Resumes the timer from the current StreamInterval without resetting it.
    /// </summary>
    void tostart()
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);

        MineManager.Instance.Mine_Active = true;
        MinerAni.SetBool("Work", true);
        FX_HIT_STONE.SetActive(true);
    }
    /// <summary>
    /// Does nothing below one stored gem. Stopping the mine and clearing the count, CheckMineFull
    /// and the MineGem preference together return MineManager to an empty, idle state.
    /// </summary>
    void GetGem()
    {
        if (MineManager.Instance.GetGem >= 1)
        {
            Singleton<DataManager>.Instance.LoadData();
            EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
            MineManager.Instance.Mine_Active = false;
            // Stored gems are credited only when the count is below 100; the count is cleared
            // either way.
            if (MineManager.Instance.GetGem < 100)
            {
                Singleton<DataManager>.Instance.gameData.gem += MineManager.Instance.GetGem;
            }

            Singleton<DataManager>.Instance.SaveData();


            EffectManager.instance.SystemMessage("GET " + MineManager.Instance.GetGem + " GEM", 1);
            MineManager.Instance.GetGem = 0;

            MineManager.Instance.CheckMineFull = false;

            PlayerPrefs.SetInt("MineGem", 0);
            // FirstMineGet marks the first collection, so the analytics event is sent only once
            // while the preference persists.
            if (PlayerPrefs.GetInt("FirstMineGet") == 0)
            {
                PlayerPrefs.SetInt("FirstMineGet", 1);
                IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("Mine_Get");
            }
            MinerAni.SetBool("Work", false);
            FX_HIT_STONE.SetActive(false);

        }
        else
        {

        }
    }


    void BTN_T_Change(int num_)
    {
        EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
        State_Mine = num_;
        SetUI_UI_FLAME();

    }

    void SetUI_UI_FLAME()
    {
        // Tab 0 or 1; other values change nothing.
        switch (State_Mine)
        {
            case 0:

                UI_ALL[0].SetActive(true);
                UI_ALL[1].SetActive(false);
                Sprite_Btn[0].color = Color.green;
                Sprite_Btn[1].color = Color.white;
                break;
            case 1:
                UI_ALL[0].SetActive(false);
                UI_ALL[1].SetActive(true);
                Sprite_Btn[0].color = Color.white;
                Sprite_Btn[1].color = Color.green;
                break;
        }
    }

    void SetUI()
    {
        // The count turns red exactly when it equals the cap.
        if (MineManager.Instance.MaxGetGem == MineManager.Instance.GetGem)
        {
            LABEL_GETGEM.color = Color.red;
        }
        else
        {
            LABEL_GETGEM.color = Color.white;
        }
        // Seconds are truncated, so 23.7 of 50 shows as "23/50s".
        LABEL_REGENGEM.text = (int)MineManager.Instance.StreamInterval + "/" + (int)MineManager.Instance.GetInterval + "s";
        LABEL_MAXGEM.text = "Max(" + MineManager.Instance.MaxGetGem + ")";

        if (MineManager.Instance.Mine_Active)
        {
            BTN_START.SetActive(false);
            BTN_GETGEM.SetActive(true);
            // The count label only updates while mining is active.
            LABEL_GETGEM.text = "" + MineManager.Instance.GetGem;

        }
        else
        {
            BTN_START.SetActive(true);
            BTN_GETGEM.SetActive(false);

        }




    }
    void tolobby()
    {
        Application.LoadLevel("3_Lobby");
    }
}
