/*
 * Loads the weapon number and plus level of each of 60 inventory slots from the game data when
 * awakened and sets each slot's icon from the weapon number; SetSelect tints the chosen slot green
 * and the others white.
 */
using UnityEngine;

public class Weapon_Database : MonoBehaviour
{
    public static Weapon_Database instance;

    public UISprite[] InvenSprite;
    public UISprite[] InvenSwordIcon;

    [System.Serializable]
    public class Sworddata
    {
        public int SwordNum;
        public int Plus;
    }

    public Sworddata[] SwordInven = new Sworddata[60];
    public int[] Pluse = new int[60];
    public int[] SwordNum = new int[60];

    void Awake()
    {
        instance = this;
        // Awake replaces the inspector arrays with new 60-slot ones, so Sword_Index, Sword_Plus
        // and InvenSwordIcon must each hold at least 60 entries.
        this.SwordInven = new Sworddata[60];
        this.Pluse = new int[60];
        this.SwordNum = new int[60];

        GetDataSword();
    }

    public void SetSelect(int SW_NUM)
    {
        for (int i = 0; i < InvenSprite.Length; i++)
        {
            InvenSprite[i].color = Color.white;
        }
       InvenSprite[SW_NUM].color = Color.green;
    }
    public void GetDataSword()
    {
        for (int i = 0; i < 60; i++)
        {
            SwordNum[i] = Singleton<DataManager>.Instance.gameData.Sword_Index[i];
            Pluse[i] = Singleton<DataManager>.Instance.gameData.Sword_Plus[i];
            // Icon names zero-pad the number to three digits: 0 gives WS000, 7 gives WS007, 42
            // gives WS042, 123 gives WS123.
            if (SwordNum[i] == 0)
            {
                InvenSwordIcon[i].spriteName = "WS000";
            }
            else if (SwordNum[i] < 10)
            {
                InvenSwordIcon[i].spriteName = "WS00" + SwordNum[i];
            }
            else if (SwordNum[i] >= 10 && SwordNum[i] < 100)
            {
                InvenSwordIcon[i].spriteName = "WS0" + SwordNum[i];
            }
            else if (SwordNum[i] >= 100 && SwordNum[i] < 1000)
            {
                InvenSwordIcon[i].spriteName = "WS" + SwordNum[i];
            }
        }
    }
}
