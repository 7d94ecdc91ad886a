using UnityEngine;

public class PlayerAbility_Set : MonoBehaviour
{

    public UILabel[] Label_Abilty;

    public bool Bool_Lobby;
    public bool Bool_Dps;
    public UILabel Label_Dps;

    private void OnEnable()
    {
        CalAbilty();
    }
    public void CalAbilty()
    {
        float[] AbilityData = DataBaseScript.instance.PlayerAbilityGet();
        float[] ArtipackMix = DataBaseScript.instance.DataGetArtipackMix();
        // Each bonus is a truncated percentage of its base value, so damage 200 with 15 gives 30.
        int Item_Damage = (int)((AbilityData[3] * ArtipackMix[2]) / 100f);
        int Item_Hp = (int)((AbilityData[2] * ArtipackMix[0]) / 100f);
        int Item_Defense = (int)((AbilityData[4] * ArtipackMix[1]) / 100f);
        int Item_MagicFind = (int)ArtipackMix[6];
        // The score is total damage divided by entry 5, truncated: (200 + 30) / 0.5 = 460.
        int ScoreCal = (int)(((AbilityData[3] + Item_Damage) / AbilityData[5]));
        if (Bool_Lobby)
        {
            // The bracketed hex codes are NGUI color tags: green for base values, orange for
            // bonuses.
            Label_Abilty[0].text = "[99ff00]" + (int)AbilityData[0];
            Label_Abilty[1].text = "[99ff00]" + (int)AbilityData[1];
            Label_Abilty[2].text = "[99ff00]" + (int)AbilityData[2] + "+[FF9933]" + Item_Hp;
            Label_Abilty[3].text = "[99ff00]" + (int)AbilityData[3] + "+[FF9933]" + Item_Damage;
            Label_Abilty[4].text = "[99ff00]" + (int)AbilityData[4] + "+[FF9933]" + Item_Defense;
            Label_Abilty[5].text = "[99ff00]" + AbilityData[5];
            Label_Abilty[6].text = "[99ff00]" + (int)AbilityData[6] + "+[FF9933]" + Item_MagicFind + "%";
        }else
        {
            Label_Abilty[0].text = "[99ff00]" + (int)AbilityData[0];
            Label_Abilty[1].text = "[99ff00]" + (int)AbilityData[1];
            Label_Abilty[2].text = "[99ff00]" + (int)AbilityData[2];
            Label_Abilty[3].text = "[99ff00]" + (int)AbilityData[3];
            Label_Abilty[4].text = "[99ff00]" + (int)AbilityData[4];
            Label_Abilty[5].text = "[99ff00]" + AbilityData[5];
            Label_Abilty[6].text = "[99ff00]" + (int)AbilityData[6] + "%";
        }
        if(Bool_Dps)
        {
            Label_Dps.text = "" + ScoreCal;
            // Sent through SocialManager.RankEnd with id 4 on every enable while Bool_Dps is set.
            SocialManager.instance.RankEnd(4, ScoreCal);
        }
    }
}
