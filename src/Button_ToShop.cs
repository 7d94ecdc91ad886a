using UnityEngine;

/// <summary>
/// Opens the 4_Shop scene on a chosen tab, handing the tab over through the SHOP key in
/// PlayerPrefs.
/// </summary>
public class Button_ToShop : MonoBehaviour {

	public enum State_Toshop{
		GOLD,
        GEM,
        FREE,
        SPEACIAL,
        REALSPEACIAL
    }
	public State_Toshop STATE_IGAWDA;

	void OnClick(){
        // Stored numbers match enum order, from GOLD as 0 to REALSPEACIAL as 4. The key is written
        // before the scene load starts.
        switch (STATE_IGAWDA)
        {
            case State_Toshop.GOLD:
                PlayerPrefs.SetInt("SHOP", 0);
                break;
            case State_Toshop.GEM:
                PlayerPrefs.SetInt("SHOP", 1);
                break;
            case State_Toshop.FREE:
                PlayerPrefs.SetInt("SHOP", 2);
                break;
            case State_Toshop.SPEACIAL:
                PlayerPrefs.SetInt("SHOP", 3);
                break;
            case State_Toshop.REALSPEACIAL:
                PlayerPrefs.SetInt("SHOP", 4);
                break;
        }
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
        Application.LoadLevel("4_Shop");
	}
}
