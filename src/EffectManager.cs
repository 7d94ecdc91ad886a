/*
 * Persistent hub for sound effects and pop-up messages that survives scene loads and publishes
 * itself through instance once Start has run.
 */
using UnityEngine;
using System.Security.Cryptography;
public class EffectManager : MonoBehaviour {

	public static EffectManager instance;
	public AudioClip []AudioSound_;

	public GameObject[] SystemMessageOb;

	public GameObject UI_Message_KeyGet;

	void Start () {
		DontDestroyOnLoad(this);
		instance = this;
	}
	public void AudioPlay(int AN)
	{
		// An unset effectoff reads as 0, so effects play unless it has been set to something
		// nonzero.
		if(PlayerPrefs.GetInt("effectoff")==0)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);

		}

	}
	public void SystemMessage(string S_M_String,int colornum)
	{
		GameObject MO =Instantiate(SystemMessageOb[colornum]) as GameObject;
		MO.SendMessage("SetLabelMessage",S_M_String);
	}
	public void SystemMessage_KeyGet(int s_key,int g_key)
	{
		// Both keys travel as one int[] because SendMessage carries a single argument.
		int[] s=new int[2]{s_key,g_key};
		GameObject MO =Instantiate(UI_Message_KeyGet) as GameObject;
		MO.SendMessage("SetLabelMessage",s);
	}
}
