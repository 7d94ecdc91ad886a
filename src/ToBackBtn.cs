/*
 * Plays a click sound and loads BackScene when Escape, the key Unity reports for the Android back
 * button, is pressed.
 */
using UnityEngine;

public class ToBackBtn : MonoBehaviour {

	[SerializeField]
	public string BackScene;

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			EffectManager.instance.AudioPlay(AUDIO.BUTTON_0);
			Application.LoadLevel(BackScene);
		}
	}
}
