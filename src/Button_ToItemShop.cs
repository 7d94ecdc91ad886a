/*
 * Opens the item shop scene on a tab chosen in the inspector, passing the tab through PlayerPrefs.
 */
using UnityEngine;

public class Button_ToItemShop : MonoBehaviour {

	public enum State_Toshop{
		WEAPON,
		POTION,
		UPGRADE,
		MINE,
        ARTIPACT

	}
	public State_Toshop STATE_IGAWDA;

	void OnClick(){
		// Stored numbers do not follow enum order: POTION is 0, MINE 1, WEAPON 2, UPGRADE 3 and
		// ARTIPACT 4.
		switch (STATE_IGAWDA) {
		case State_Toshop.POTION:
			PlayerPrefs.SetInt ("ITEMSHOP",0);
			break;
		case State_Toshop.MINE:
			PlayerPrefs.SetInt ("ITEMSHOP",1);
			break;
		case State_Toshop.WEAPON:
			PlayerPrefs.SetInt ("ITEMSHOP",2);
			break;
		case State_Toshop.UPGRADE:
			PlayerPrefs.SetInt ("ITEMSHOP",3);
			break;
        case State_Toshop.ARTIPACT:
            PlayerPrefs.SetInt("ITEMSHOP", 4);
            break;
		}
		EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
		Application.LoadLevel("11_ItemShop");
	}


}
