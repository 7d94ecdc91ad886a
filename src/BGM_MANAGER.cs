/*
 * Keeps one music source alive across scene loads and plays it muted or unmuted according to saved
 * preferences.
 */
using UnityEngine;

public class BGM_MANAGER: MonoBehaviour {
	
	public AudioSource thisaudio;
	public static BGM_MANAGER instance;
	
	// Use this for initialization
	void Start () {

		DontDestroyOnLoad(this);

		instance=this;
		
		// Start resets the track choice to 0, so here bgmoff alone decides muting.
		PlayerPrefs.SetInt("bgm",0);
		SetBgm();
		
	}
		
	public void SetBgm(){
		
		int nowbgm=PlayerPrefs.GetInt("bgm");

		switch(nowbgm){

		case 0:
			if(PlayerPrefs.GetInt("bgmoff") == 0){
				thisaudio.Play();
				thisaudio.mute = false;
			}
			else{
				thisaudio.mute = true;				
			}
			break;

		case 1:
			thisaudio.Play();
			thisaudio.mute = true;
			break;

		}

			
	}
}
