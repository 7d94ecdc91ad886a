/*
 * Shows the working button at start only if the mine is active, and while it is active shows the
 * gem count with a plus each frame.
 */
using UnityEngine;

public class Lobby_Mine : MonoBehaviour {

	public GameObject BTN_WORKING;
	public UILabel Label_NowNum;


	// Use this for initialization
	void Start () {

		if(MineManager.Instance.Mine_Active == true)
		{
			BTN_WORKING.SetActive(true);
		}else{
			BTN_WORKING.SetActive(false);
		}


	}
	
	// Update is called once per frame
	void Update () {
		if(MineManager.Instance.Mine_Active == true)
		{
			Label_NowNum.text = "+" + MineManager.Instance.GetGem.ToString();
		}
	}
}
