/*
 * Loads four CSV tables from TextAssets into dictionaries keyed by each row's first column:
 * weapons, localized strings, artifacts and weapon skills. Awake only publishes Instance; the
 * tables are filled in Start. Other scripts can read them only after this object has started.
 * MADUtils.CSVLoad splits each row into fields and hands them to one of the AddDictionaryRef
 * methods through an AddDictionary delegate.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

public class DataTableManager : MonoBehaviour
{
    public static DataTableManager Instance;
    
    public TextAsset csv;//무기 테이블

    public TextAsset csv_Language;
    public TextAsset csv_Artifact;
    public TextAsset csv_Weapon_Skill;

    public Dictionary<int, RefWeapon> refWeapon = new Dictionary<int, RefWeapon>();
    public Dictionary<int, RefLanguage> refLanguage = new Dictionary<int, RefLanguage>();
    public Dictionary<int, RefArtifact> refArtifact = new Dictionary<int, RefArtifact>();
    public Dictionary<int, RefWeaponSkill> refWeaponSkill = new Dictionary<int, RefWeaponSkill>();
 
    void Awake()
    {
	    Instance = this;
    }

    void Start()
    {
        Initialize();
    }

    public float[] GetWeaponData(int w_lv, int w_num)
    {
        int damage = refWeapon[w_num].ITEM_DAMAGE;
        int rarity = refWeapon[w_num].ITEM_RARITY;
        // Scales base damage by level and rarity: damage 30 at level 10 with rarity 2 gives 30 +
        // 30*10*0.1*2 = 90. An unknown w_num throws KeyNotFoundException.
        float damnow = damage + ((damage * w_lv)*0.1f*rarity);
        float atspeed = refWeapon[w_num].ITEM_ATSPEED;
        float[] t_data = new float[2];
        t_data[0] = damnow;
        // Attack speed is returned unscaled at [1], next to the scaled damage at [0].
        t_data[1] = atspeed;
        return t_data;
    }

    public string GetLanguageData(int l_num)
    {
        string LL_str = string.Empty;
        // Language codes 0 to 10 pick a column; any other stored value returns an empty string.
        switch(PlayerPrefs.GetInt("Language")){
            case 0:
                LL_str = refLanguage[l_num].EN;
                break;
            case 1:
                LL_str = refLanguage[l_num].KO;
                break;
            case 2:
                LL_str = refLanguage[l_num].JP;
                break;
            case 3:
                LL_str = refLanguage[l_num].CN;
                break;
            case 4:
                LL_str = refLanguage[l_num].TI;
                break;
            case 5:
                LL_str = refLanguage[l_num].IN;
                break;
            case 6:
                LL_str = refLanguage[l_num].RU;
                break;
            case 7:
                LL_str = refLanguage[l_num].VI;
                break;
            case 8:
                LL_str = refLanguage[l_num].PO;
                break;
            case 9:
                LL_str = refLanguage[l_num].GE;
                break;
            case 10:
                LL_str = refLanguage[l_num].TU;
                break;
            default:
                break;
        }
        return LL_str;
    }



    private void Initialize()
    {
        MADUtils.CSVLoad(csv, new AddDictionary(AddDictionaryRefWeapon));

        MADUtils.CSVLoad(csv_Language, new AddDictionary(AddDictionaryRefLanguage));

        MADUtils.CSVLoad(csv_Artifact, new AddDictionary(AddDictionaryRefArtifact));
        MADUtils.CSVLoad(csv_Weapon_Skill, new AddDictionary(AddDictionaryRefWeaponSkill));
        Debug.Log("csv...LOAD done");

    }//Initialize


    

    private void AddDictionaryRefWeapon(string[] str)
    {
        // Column order is id, name, rarity, type, damage, attack speed, range, price and extra.
        // Convert.ToByte throws for values above 255 or for non-numbers, and a repeated id makes
        // Add throw.
        refWeapon.Add(Convert.ToInt32(str[0]),
        new RefWeapon
        {
            ITEM_NAME = Convert.ToString(str[1]),
            ITEM_RARITY = Convert.ToByte(str[2]),
            ITME_TYPE = Convert.ToByte(str[3]),
            ITEM_DAMAGE = Convert.ToByte(str[4]),
            ITEM_ATSPEED = Convert.ToSingle(str[5]),
            ITEM_ATTACK_RANGE = Convert.ToSingle(str[6]),
            ITEM_PRICE = Convert.ToByte(str[7]),
            ITEM_ETC = Convert.ToString(str[8]),
        });//refWeaponData
    }
    private void AddDictionaryRefWeaponSkill(string[] str)
    {
        // Columns 1 to 7 map in order to the skill fields; every numeric column must parse as an
        // int.
        refWeaponSkill.Add(Convert.ToInt32(str[0]),
        new RefWeaponSkill
        {
            WS_NAME = Convert.ToString(str[1]),
            WS_SKILLNUM = Convert.ToInt32(str[2]),
            WS_PERSENT = Convert.ToInt32(str[3]),  
            WS_DAMAGE = Convert.ToInt32(str[4]),
            WS_CSV = Convert.ToInt32(str[5]),
            WS_GRADE = Convert.ToInt32(str[6]),
            WS_ETC = Convert.ToString(str[7]),
        });//refWeaponData;
    }

    private void AddDictionaryRefLanguage(string[] str)
    {
        // Columns 1 to 11 follow RefLanguage's field order, so a row needs at least twelve fields.
        refLanguage.Add(Convert.ToInt32(str[0]),
        new RefLanguage
        {
            EN = Convert.ToString(str[1]),
            KO = Convert.ToString(str[2]),
            JP = Convert.ToString(str[3]),
            CN = Convert.ToString(str[4]),
            TI = Convert.ToString(str[5]),
            IN = Convert.ToString(str[6]),
            RU = Convert.ToString(str[7]),
            VI = Convert.ToString(str[8]),
            PO = Convert.ToString(str[9]),
            GE = Convert.ToString(str[10]),
            TU = Convert.ToString(str[11]),
        });//refLanguageData
    }

    private void AddDictionaryRefArtifact(string[] str)
    {
        // Reads seven columns; rarity and type must fit in a byte.
        refArtifact.Add(Convert.ToInt32(str[0]),
        new RefArtifact
        {
            ITEM_NAME = Convert.ToString(str[1]),
            ITEM_RARITY = Convert.ToByte(str[2]),
            ITME_TYPE = Convert.ToByte(str[3]),
            ITEM_PERSENT = Convert.ToInt32(str[4]),
            ITEM_ETC1 = Convert.ToInt32(str[5]),
            ITEM_ETC2 = Convert.ToString(str[6])
        });//refArtifactData
    }
}


public class MADUtils
{
    public static void CSVLoad(TextAsset csvFile, AddDictionary addDictionary)
    {
        // Row 0 is treated as a header and skipped, as are blank lines.
        string[] linestr = csvFile.text.Split('\n');
        string[] str = null;

        for (int i = 1; i < linestr.Length; i++)
        {
            if (linestr[i].Trim().Length == 0) continue;
            // A field in double quotes may hold commas; a doubled quote inside it stands for one quote.
            str = Regex.Split(linestr[i], ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
            for (int j = 0; j < str.Length; j++)
            {
                // Only fields longer than one character that both start and end with a quote are
                // unwrapped.
                if (str[j].Length > 1 && str[j][0] == '"' && str[j][str[j].Length - 1] == '"') str[j] = str[j].Substring(1, str[j].Length - 2).Replace("\"\"", "\"");
            }
            // The handler receives every field, so a row shorter than it expects fails inside it
            // with an index error.
            addDictionary(str);
        }//for
    }//CSVLoad

    public static void DataTableToList()
    {
    }//DataTableToList

}//MADUtils
