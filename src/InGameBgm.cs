/*
 * Plays the stage music on Start, muted when the bgmoff PlayerPrefs flag is nonzero; OFFBGM mutes
 * it when GameScript ends the run.
 */
using UnityEngine;

public class InGameBgm : MonoBehaviour
{
	public AudioSource thisaudio;

	public static InGameBgm instance;

	// Use this for initialization
	void Start ()
	{
		instance = this;
		SetBgm ();
	}
	public void OFFBGM(){
		thisaudio.mute = true;
	}
	public void SetBgm(){
		if (PlayerPrefs.GetInt ("bgmoff") == 0) {
			thisaudio.Play();
			thisaudio.mute = false;
		} else {
			thisaudio.Play();
			thisaudio.mute = true;
		}
	}
}
