using UnityEngine;

public class Lobby_Ability : MonoBehaviour
{

    public UILabel[] Label_Ability;

    // Use this for initialization
    void Start()
    {
        CalAbility();
    }

    void CalAbility()
    {
        int Player_Level = Singleton<DataManager>.Instance.gameData.playerLevel;
        int Player_Hp = Singleton<DataManager>.Instance.gameData.player_Hp;
        int Player_Damage = Singleton<DataManager>.Instance.gameData.player_Damage;
        int Player_Defense = Singleton<DataManager>.Instance.gameData.player_Defense;
        float Player_Atspeed = Singleton<DataManager>.Instance.gameData.player_Atspeed;
        // Label_Ability needs at least five entries in this order, and the values are not
        // refreshed after Start.
        Label_Ability[0].text = "" + Player_Level;
        Label_Ability[1].text = "" + Player_Hp;
        Label_Ability[2].text = "" + Player_Damage;
        Label_Ability[3].text = "" + Player_Defense;
        Label_Ability[4].text = "" + Player_Atspeed;

    }
    

}
