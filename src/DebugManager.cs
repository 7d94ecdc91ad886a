/*
 * Keeps the last five debug messages, newest first with a timestamp, and draws them as 20-pixel
 * rows at the top of the screen while TestMode is on.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour {

	// Singleton//

	public static DebugManager instance;
	
	public bool TestMode;
	
	public string[] DebugText = new string[5];
	void Start () {
		DontDestroyOnLoad (this);
		instance = this;
	}

	void OnGUI()
	{
		// Debug
		if(TestMode)
		{
			GUI.Label(new Rect(0f, 0f, Screen.width, 20f), DebugText[0]);
			GUI.Label(new Rect(0f, 20f, Screen.width, 20f), DebugText[1]);
			GUI.Label(new Rect(0f, 40f, Screen.width, 20f), DebugText[2]);
			GUI.Label(new Rect(0f, 60f, Screen.width, 20f), DebugText[3]);
			GUI.Label(new Rect(0f, 80f, Screen.width, 20f), DebugText[4]);
		}
	}

	public void GetData(string Datastring)
	{
		// Each line moves down one row and the oldest is dropped before the new one is written at
		// index 0.
		DebugText[4] = DebugText [3];
		DebugText[3] = DebugText [2];
		DebugText[2] = DebugText [1];
		DebugText[1] = DebugText [0];
		DebugText [0] = "(" + System.DateTime.Now.ToString() + ") " + Datastring;
	}
}
