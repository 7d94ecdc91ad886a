/*
 * Plays the click sound and loads the scene named in NEXTSCENE.
 */
using UnityEngine;

public class Button_ToScene : MonoBehaviour {

	public string NEXTSCENE;

	void OnClick(){
		EffectManager.instance.AudioPlay (AUDIO.BUTTON_0);
		Application.LoadLevel (NEXTSCENE);
	}


}
