/*
 * Sells random artifacts for silver or gold keys. A purchase picks the currency and checks the key
 * balance. It also requires entry 59 of Artifact_Index to be 0. It then deducts keys, stores the
 * drawn artifact in an empty inventory slot, marks it in Artifact_Book, saves locally, spawns a
 * reveal object and saves to the cloud. After each purchase a coroutine holds Artipack_State at 1
 * for a while, and during that time further purchases and leaving for the artifact scene are
 * ignored.
 */
using UnityEngine;
using System.Collections;

public class Artipact_Shop : MonoBehaviour
{

    /// <summary>
    /// 0 means idle and accepting input; 1 while BuyingItem_Artipack is waiting.
    /// </summary>
    public int Artipack_State;
    public int Price_SliverKey;
    public int Price_GoldKey;

    public UILabel Label_Price_SK;
    public UILabel Label_Price_GK;

    public GameObject Ob_GetArtipact;

    /// <summary>
    /// Purchase lock length in seconds, set once in Start: 4 when the ITEMFAST preference is 0 or
    /// missing, otherwise 0.8.
    /// </summary>
    private float WaitTime_;

    // Use this for initialization
    void Start()
    {

        if (PlayerPrefs.GetInt("ITEMFAST") == 0)
        {

            WaitTime_ = 4f;
        }
        else
        {

            WaitTime_ = 0.8f;
        }

        Artipack_State = 0;
        SetUI_ArtipactUI();

    }

    void SetUI_ArtipactUI()
    {

        // Prices get a leading "- ", so a price of 3 displays as "- 3".
        Label_Price_SK.text = "- " + Price_SliverKey;
        Label_Price_GK.text = "- " + Price_GoldKey;


    }

    /// <summary>
    /// 0 buys with silver keys, 1 with gold keys; any other value does nothing.
    /// </summary>
    void BUY_ARTIPACT(int num_)
    {
        switch (num_)
        {
            case 0:
                Buy_Silver();
                break;
            case 1:
                Buy_Gold();

                break;
        }

    }

    /// <summary>
    /// Holds the purchase lock for WaitTime_ seconds. Buy_Silver and Buy_Gold start it by its name
    /// as a string, so renaming this method breaks the lock.
    /// </summary>
    IEnumerator BuyingItem_Artipack()
    {

        Artipack_State = 1;
        yield return new WaitForSeconds(WaitTime_);

        Artipack_State = 0;
    }

    void Buy_Silver()
    {
        if (Artipack_State == 0)
        {

            // Reloads saved data before the balance check so the comparison and the deduction act
            // on the stored key count.
            Singleton<DataManager>.Instance.LoadData();
            if (Singleton<DataManager>.Instance.gameData.s_key >= Price_SliverKey)
            {

                // The purchase only goes ahead while this entry is 0. Otherwise nothing is spent
                // and the failure sound and language entry 294 are shown.
                if (Singleton<DataManager>.Instance.gameData.Artifact_Index[59] == 0)
                {
                    StartCoroutine("BuyingItem_Artipack");


                    Singleton<DataManager>.Instance.gameData.s_key -= Price_SliverKey;

                    // The slot is looked up before the draw; the drawn number goes into that slot
                    // and also indexes Artifact_Book.
                    int NowIndex = DataBaseScript.instance.GetArtipactEmptyInvennum();

                    int GetNumber = DataBaseScript.instance.BUYARTIPACK_SLIVER();

                    Singleton<DataManager>.Instance.gameData.Artifact_Index[NowIndex] = GetNumber;
                    Singleton<DataManager>.Instance.gameData.Artifact_Book[GetNumber] = true;

                    // The local save happens before the reveal object is spawned and before the
                    // cloud save.
                    Singleton<DataManager>.Instance.SaveData();


                    GameObject GetArtifactPrefab = (GameObject)Instantiate(Ob_GetArtipact);
                    Debug.Log("Draw iTEM = " + GetNumber);
                    GetArtifactPrefab.SendMessage("SetWeapon", GetNumber);

                    Singleton<DataManager>.Instance.SaveData_Cloud();

                }
                else
                {
                    EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
                    string errors = "" + DataTableManager.Instance.GetLanguageData(294);
                    EffectManager.instance.SystemMessage(errors, 6);

                }
            }
            else
            {
                // Not enough silver keys: nothing changes, and language entry 295 is shown.
                EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);

                string errors = "" + DataTableManager.Instance.GetLanguageData(295);
                EffectManager.instance.SystemMessage(errors, 6);
            }
        }
    }
    /// <summary>
    /// Same flow as Buy_Silver, using g_key, Price_GoldKey and the gold draw.
    /// </summary>
    void Buy_Gold()
    {
        if (Artipack_State == 0)
        {

            Singleton<DataManager>.Instance.LoadData();
            if (Singleton<DataManager>.Instance.gameData.g_key >= Price_GoldKey)
            {

                if (Singleton<DataManager>.Instance.gameData.Artifact_Index[59] == 0)
                {
                    StartCoroutine("BuyingItem_Artipack");


                    Singleton<DataManager>.Instance.gameData.g_key -= Price_GoldKey;

                    int NowIndex = DataBaseScript.instance.GetArtipactEmptyInvennum();

                    int GetNumber = DataBaseScript.instance.BUYARTIPACK_GOLD();

                    Singleton<DataManager>.Instance.gameData.Artifact_Index[NowIndex] = GetNumber;
                    Singleton<DataManager>.Instance.gameData.Artifact_Book[GetNumber] = true;

                    Singleton<DataManager>.Instance.SaveData();


                    GameObject GetArtifactPrefab = (GameObject)Instantiate(Ob_GetArtipact);
                    Debug.Log("Draw iTEM = " + GetNumber);
                    GetArtifactPrefab.SendMessage("SetWeapon", GetNumber);

                    Singleton<DataManager>.Instance.SaveData_Cloud();

                }
                else
                {

                    EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);
                    string errors = "" + DataTableManager.Instance.GetLanguageData(294);
                    EffectManager.instance.SystemMessage(errors, 6);

                }

            }
            else
            {
                EffectManager.instance.AudioPlay(AUDIO.SYSTEM_FAILED);

                string errors = "" + DataTableManager.Instance.GetLanguageData(295);
                EffectManager.instance.SystemMessage(errors, 6);
            }
        }
    }

    void toartipack_inven_scene()
    {
        // Leaving for the artifact scene is refused while a purchase lock is held.
        if (Artipack_State == 0)
        {
            EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
            Application.LoadLevel("12_Artifact");
        }
    }
}
