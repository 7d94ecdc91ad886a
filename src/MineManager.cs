using UnityEngine;
using System.Collections;

public class MineManager : MonoBehaviour
{

    public static MineManager Instance;

    public bool TestMode;
    public bool Mine_Active;
    public float GetInterval;
    public int GetGem;
    public float StreamInterval;
    public int MaxGetGem;

    public bool CheckMineFull;

    // Use this for initialization
    void Start()
    {
        Mine_Active = false;
        Instance = this;

        StreamInterval = 0f;
        StartCoroutine("DataSetting");

    }
    IEnumerator DataSetting()
    {

        yield return new WaitForSeconds(0.5f);

        SetMine();

        CheckMineFull = false;
    }

    void OnGUI()
    {

        if (TestMode)
        {
            GUI.Label(new Rect(0, 0, 300, 100), "GET GEM : " + GetGem);
            GUI.Label(new Rect(0, 100, 300, 100), ": " + StreamInterval + "/" + GetInterval);
        }
    }


    public void SetMine()
    {
        GetGem = PlayerPrefs.GetInt("MineGem");

        if (GetGem != 0)
        {
            Mine_Active = true;

        }

        int MineMax = Singleton<DataManager>.Instance.gameData.UpgradeLv[2];
        int MineSpeed = Singleton<DataManager>.Instance.gameData.UpgradeLv[3];

        // For example, speed level 5 gives 60 - 10 = 50 seconds per gem, and max level 3 gives a
        // cap of 13.
        GetInterval = 60 - (MineSpeed * 2);
        MaxGetGem = MineMax + 10;

    }
    void Mine_Mining()
    {
        if (Mine_Active)
        {
            StreamInterval += Time.deltaTime;
            if (StreamInterval > GetInterval)
            {
                if (MaxGetGem > GetGem)
                {
                    GetGem += 1;
                    PlayerPrefs.SetInt("MineGem", PlayerPrefs.GetInt("MineGem") + 1);
                }
                else
                {
                    // The full warning shows once until CheckMineFull is cleared again, and the
                    // timer still resets each interval.
                    if (!CheckMineFull)
                    {
                        MaxCheck();
                        CheckMineFull = true;


                    }

                }

                StreamInterval = 0;
            }

        }
    }

    // Update is called once per frame
    void Update()
    {

        Mine_Mining();

    }

    void MaxCheck()
    {

        EffectManager.instance.SystemMessage("MINE IS FULL", 8);

    }

}
