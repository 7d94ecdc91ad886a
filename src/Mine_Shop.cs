using UnityEngine;

public class Mine_Shop : MonoBehaviour
{

    /// <summary>
    /// Levels at or above this show the maxed button instead of the upgrade button.
    /// </summary>
    public int MineUpgradeMaxLv;

    public UILabel Label_MaxLv;
    public UILabel Label_SpeedLv;

    public UILabel Label_Price_Max;
    public UILabel Label_Price_Speed;

    public UILabel Label_NowMax;
    public UILabel Label_NowSpeed;

    private int Price_Max;
    private int Price_Speed;

    public UnityEngine.GameObject UI_UPGRADEBTN_MAX;
    public UnityEngine.GameObject UI_UPGRADEBTN_MAX_MAX;
    public UnityEngine.GameObject UI_UPGRADEBTN_SPEED;
    public UnityEngine.GameObject UI_UPGRADEBTN_SPEED_MAX;

    // Use this for initialization
    void Start()
    {


        // These stay at 0 until the first Update runs SetUI and fills in real prices.
        Price_Speed = 0;
        Price_Max = 0;
    }

    void SetUI()
    {

        int Max_Lv = Singleton<DataManager>.Instance.gameData.UpgradeLv[2];
        int Speed_Lv = Singleton<DataManager>.Instance.gameData.UpgradeLv[3];

        Price_Max = DataBaseScript.instance.PlayerUpgradePriceGet(2, Max_Lv);
        Price_Speed = DataBaseScript.instance.PlayerUpgradePriceGet(3, Speed_Lv);

        Label_MaxLv.text = "LV." + Singleton<DataManager>.Instance.gameData.UpgradeLv[2];
        Label_SpeedLv.text = "LV." + Singleton<DataManager>.Instance.gameData.UpgradeLv[3];
        Label_Price_Speed.text = "" + Price_Speed+("");
        Label_Price_Max.text = "" + Price_Max+("");


        Label_NowSpeed.text = MineManager.Instance.GetInterval + " /s";
        Label_NowMax.text = "Max : " + MineManager.Instance.MaxGetGem;


        if (Singleton<DataManager>.Instance.gameData.UpgradeLv[2] >= MineUpgradeMaxLv)
        {
            UI_UPGRADEBTN_MAX.SetActive(false);
            UI_UPGRADEBTN_MAX_MAX.SetActive(true);
        }
        else
        {
            UI_UPGRADEBTN_MAX.SetActive(true);
            UI_UPGRADEBTN_MAX_MAX.SetActive(false);
        }
        if (Singleton<DataManager>.Instance.gameData.UpgradeLv[3] >= MineUpgradeMaxLv)
        {
            UI_UPGRADEBTN_SPEED.SetActive(false);
            UI_UPGRADEBTN_SPEED_MAX.SetActive(true);
        }
        else
        {
            UI_UPGRADEBTN_SPEED.SetActive(true);
            UI_UPGRADEBTN_SPEED_MAX.SetActive(false);
        }




    }

    // Update is called once per frame
    void Update()
    {
        SetUI();
    }
    void upgrade_speed()
    {
        // Reloads first so the gold check and deduction use stored data; the price itself comes
        // from the last SetUI frame.
        Singleton<DataManager>.Instance.LoadData();

        if (Singleton<DataManager>.Instance.gameData.gold >= Price_Speed)
        {

            Singleton<DataManager>.Instance.gameData.gold -= Price_Speed;
            Singleton<DataManager>.Instance.gameData.UpgradeLv[3]++;
            Singleton<DataManager>.Instance.SaveData();
            // Recomputes GetInterval right away; for example, going from level 4 to 5 moves it
            // from 52 to 50 seconds.
            MineManager.Instance.SetMine();
            int SpeedLv = Singleton<DataManager>.Instance.gameData.UpgradeLv[3];
            // Achievement 13 fires only on reaching exactly level 10.
            if (SpeedLv == 10)
            {
                SocialManager.instance.AchieveEnd(13);
            }

            EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);

            string errors = "" + DataTableManager.Instance.GetLanguageData(287);
            EffectManager.instance.SystemMessage(errors, 7);



        }
        else
        {
            // Not enough gold: nothing changes, and the failure sound and language entry 288 are
            // shown.
            EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);

            string errors = "" + DataTableManager.Instance.GetLanguageData(288);
            EffectManager.instance.SystemMessage(errors, 6);
        }
    }

    /// <summary>
    /// Same flow as upgrade_speed, for capacity: going from level 4 to 5 raises MaxGetGem from 14
    /// to 15, and achievement 12 fires at exactly level 10.
    /// </summary>
    void upgrade_max()
    {
        Singleton<DataManager>.Instance.LoadData();

        if (Singleton<DataManager>.Instance.gameData.gold >= Price_Max)
        {

            Singleton<DataManager>.Instance.gameData.gold -= Price_Max;
            Singleton<DataManager>.Instance.gameData.UpgradeLv[2]++;
            Singleton<DataManager>.Instance.SaveData();


            MineManager.Instance.SetMine();
            int MaxLv = Singleton<DataManager>.Instance.gameData.UpgradeLv[2];
            if (MaxLv == 10)
            {
                SocialManager.instance.AchieveEnd(12);
            }

            EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);

            string errors = "" + DataTableManager.Instance.GetLanguageData(287);
            EffectManager.instance.SystemMessage(errors, 7);



        }
        else
        {
            EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);

            string errors = "" + DataTableManager.Instance.GetLanguageData(288);
            EffectManager.instance.SystemMessage(errors, 6);
        }
    }


}
