/*
 * Stores which music a scene wants under the bgm key, 1 for game and 0 for lobby, before calling
 * the shared manager's SetBgm.
 */
using UnityEngine;

public class BGM_SET : MonoBehaviour {

	public enum State_BGM{
		TOGAME,
		TOLOBBY
	}
	public State_BGM STATE_BGM_;
	
	// Use this for initialization
	void Start () {
		switch (STATE_BGM_) {
		case State_BGM.TOGAME:
			PlayerPrefs.SetInt("bgm" , 1);
			BGM_MANAGER.instance.SetBgm();
			break;
		case State_BGM.TOLOBBY:
			PlayerPrefs.SetInt("bgm" , 0);
			BGM_MANAGER.instance.SetBgm();
			break;
		}
	}
}
