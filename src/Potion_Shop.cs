using UnityEngine;

public class Potion_Shop : MonoBehaviour
{

    public int MaxUpgradeLv_Potion;
    private int Price_Potion;
    private int Price_P_UP1;
    private int Price_P_UP2;

    /// <summary>
    /// Cached copies of saved data; they are valid only after ReceiveData has run.
    /// </summary>
    private int potion_num;
    private int potion_u1_lv;
    private int potion_u2_lv;
    private int potion_u1_value;
    private int potion_u2_value;

    public UILabel Label_Potion_Num;
    public UILabel Label_Potion_U1_Num;
    public UILabel Label_Potion_U2_Num;

    public UILabel Label_Potion_Price;
    public UILabel Label_Potion_U1_Price;
    public UILabel Label_Potion_U2_Price;

    public UILabel Label_Potion_U1_TEXT;
    public UILabel Label_Potion_U2_TEXT;

    public UnityEngine.GameObject BTN_POTIONBUY;
    public UnityEngine.GameObject BTN_POTIONFULL;

    public UnityEngine.GameObject BTN_POTIONUP1;
    public UnityEngine.GameObject BTN_POTIONUP1_MAX;
    public UnityEngine.GameObject BTN_POTIONUP2;
    public UnityEngine.GameObject BTN_POTIONUP2_MAX;

    // Use this for initialization
    void Start()
    {

        Price_Potion = 0;
        Price_P_UP1 = 0;
        Price_P_UP2 = 0;

        ReceiveData();
    }
    void ReceiveData()
    {
        potion_num = Singleton<DataManager>.Instance.gameData.player_potion;
        potion_u1_lv = Singleton<DataManager>.Instance.gameData.UpgradeLv[0];
        potion_u2_lv = Singleton<DataManager>.Instance.gameData.UpgradeLv[1];

        // The potion price is fixed at 50 gold whatever the level.
        Price_Potion = 50;
        Price_P_UP1 = DataBaseScript.instance.PlayerUpgradePriceGet(0, potion_u1_lv);
        Price_P_UP2 = DataBaseScript.instance.PlayerUpgradePriceGet(1, potion_u2_lv);

        // Types 0 and 1 select the two potion upgrades in DataBaseScript's tables, the same ids
        // used for the prices.
        potion_u1_value = DataBaseScript.instance.PlayerUpgradeGet(0, potion_u1_lv);
        potion_u2_value = DataBaseScript.instance.PlayerUpgradeGet(1, potion_u2_lv);
        SETUI_PS();
    }

    void SETUI_PS()
    {
        Label_Potion_Num.text = "" + potion_num;
        Label_Potion_U1_Num.text = "LV." + potion_u1_lv;
        Label_Potion_U2_Num.text = "LV." + potion_u2_lv;

        Label_Potion_Price.text = "" + Price_Potion;
        Label_Potion_U1_Price.text = "" + Price_P_UP1;
        Label_Potion_U2_Price.text = "" + Price_P_UP2;

        Label_Potion_U1_TEXT.text = "" + DataTableManager.Instance.GetLanguageData(202) + " (" + potion_u1_value + ")";
        Label_Potion_U2_TEXT.text = "" + potion_u2_value + " HP / " + DataTableManager.Instance.GetLanguageData(135);

        // The buy button shows only below the cap; with a cap of 5 and 5 potions held, the full
        // button shows instead.
        if (potion_num < potion_u1_value)
        {
            BTN_POTIONBUY.SetActive(true);
            BTN_POTIONFULL.SetActive(false);

        }
        else
        {
            BTN_POTIONBUY.SetActive(false);
            BTN_POTIONFULL.SetActive(true);
        }

        // The level cap is applied through these buttons; Potion_Upgrade1 and Potion_Upgrade2 do
        // not check it.
        if (potion_u1_lv < MaxUpgradeLv_Potion)
        {
            BTN_POTIONUP1.SetActive(true);
            BTN_POTIONUP1_MAX.SetActive(false);
        }
        else
        {
            BTN_POTIONUP1.SetActive(false);
            BTN_POTIONUP1_MAX.SetActive(true);
        }

        if (potion_u2_lv < MaxUpgradeLv_Potion)
        {
            BTN_POTIONUP2.SetActive(true);
            BTN_POTIONUP2_MAX.SetActive(false);
        }
        else
        {
            BTN_POTIONUP2.SetActive(false);
            BTN_POTIONUP2_MAX.SetActive(true);
        }

    }

    void Potion_Buy()
    {
        Singleton<DataManager>.Instance.LoadData();

        // Both gold and the cap are checked, and failing either shows the same message, language
        // entry 288.
        if (Singleton<DataManager>.Instance.gameData.gold >= Price_Potion && potion_num < potion_u1_value)
        {
            Singleton<DataManager>.Instance.gameData.gold -= Price_Potion;
            Singleton<DataManager>.Instance.gameData.player_potion++;
            Singleton<DataManager>.Instance.SaveData();

            // Rereads the new count so the next cap check and the buttons match it.
            ReceiveData();

            EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);


            string errors = "" + DataTableManager.Instance.GetLanguageData(291);
            EffectManager.instance.SystemMessage(errors, 7);
        }
        else
        {
            EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);

            string errors = "" + DataTableManager.Instance.GetLanguageData(288);
            EffectManager.instance.SystemMessage(errors, 6);
        }
    }

    /// <summary>
    /// Raises UpgradeLv[0], which through ReceiveData raises the potion cap and the next price.
    /// </summary>
    void Potion_Upgrade1()
    {
        Singleton<DataManager>.Instance.LoadData();

        if (Singleton<DataManager>.Instance.gameData.gold >= Price_P_UP1)
        {
            Singleton<DataManager>.Instance.gameData.gold -= Price_P_UP1;
            Singleton<DataManager>.Instance.gameData.UpgradeLv[0]++;
            Singleton<DataManager>.Instance.SaveData();

            ReceiveData();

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
    /// <summary>
    /// Raises UpgradeLv[1]; its value is shown followed by "HP /" and language entry 135.
    /// </summary>
    void Potion_Upgrade2()
    {
        Singleton<DataManager>.Instance.LoadData();

        if (Singleton<DataManager>.Instance.gameData.gold >= Price_P_UP2)
        {
            Singleton<DataManager>.Instance.gameData.gold -= Price_P_UP2;
            Singleton<DataManager>.Instance.gameData.UpgradeLv[1]++;
            Singleton<DataManager>.Instance.SaveData();

            ReceiveData();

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
