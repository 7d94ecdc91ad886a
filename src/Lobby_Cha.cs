using UnityEngine;

public class Lobby_Cha : MonoBehaviour {
    public Animator PlayerAni;

    public RuntimeAnimatorController[] AC;
	// Use this for initialization
	void Start () {
        int CHARNUM = PlayerPrefs.GetInt("Character");

             SetChar(CHARNUM);
        
	}
    public void SetChar(int charnum)
    {
        // charnum must be a valid index into AC.
        PlayerAni.runtimeAnimatorController = AC[charnum];
    }
}
