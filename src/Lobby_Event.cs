/*
 * Shows the stored NOTICE1 text in the label once, at start.
 */
using UnityEngine;

public class Lobby_Event : MonoBehaviour {

	public UILabel Label_Event;

	// Use this for initialization
	void Start () {
		CheckUI();
	}

	void CheckUI()
	{
		Label_Event.text = "" + PlayerPrefs.GetString("NOTICE1");
	}
}
