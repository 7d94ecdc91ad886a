/*
 * Keeps a persistent log of the ten most recent reward messages, newest first, each stamped with
 * the local time. GetData shifts the log and saves all ten entries, Start reloads them, and OnGUI
 * draws them while ShowText is on. RewardScene reads the same array through instance.
 */
using UnityEngine;


public class RewardManager : MonoBehaviour 
{
	public static RewardManager instance;

	public bool ShowText;
	/// <summary>
	/// Ten slots are assumed throughout: the shift, the save and load keys and the drawn rows all
	/// use indices 0 to 9.
	/// </summary>
	public string[] DebugText=new string[10];

	
	// Use this for initialization
	void Start () {
		
		DontDestroyOnLoad(this);
		
		instance=this;

		LoadDataIn_PP();
	}
	void OnGUI()
	{
		
		if(ShowText==true)
		{
			// Rows sit 20 pixels apart starting at y 100, so entry i is drawn at 100 + 20·i, down
			// to 280 for the oldest.
			GUI.Label(new Rect(50, 100, Screen.width, 20),DebugText[0]);
			GUI.Label(new Rect(50, 120, Screen.width, 20),DebugText[1]);
			GUI.Label(new Rect(50, 140, Screen.width, 20),DebugText[2]);
			GUI.Label(new Rect(50, 160, Screen.width, 20),DebugText[3]);
			GUI.Label(new Rect(50, 180, Screen.width, 20),DebugText[4]);
			GUI.Label(new Rect(50, 200, Screen.width, 20),DebugText[5]);
			GUI.Label(new Rect(50, 220, Screen.width, 20),DebugText[6]);
			GUI.Label(new Rect(50, 240, Screen.width, 20),DebugText[7]);
			GUI.Label(new Rect(50, 260, Screen.width, 20),DebugText[8]);
			GUI.Label(new Rect(50, 280, Screen.width, 20),DebugText[9]);
			
		}
	}
	public void GetData( string Datastring)
	{


		// Copying from the bottom up moves each entry before it can be overwritten, and the oldest
		// entry in DebugText[9] drops off. For example, after GetData("a") and then GetData("b"),
		// slot 0 holds b and slot 1 holds a.
		DebugText[9]=DebugText[8];
		DebugText[8]=DebugText[7];
		DebugText[7]=DebugText[6];
		DebugText[6]=DebugText[5];
		DebugText[5]=DebugText[4];
		DebugText[4]=DebugText[3];
		DebugText[3]=DebugText[2];
		DebugText[2]=DebugText[1];
		DebugText[1]=DebugText[0];
		DebugText[0]="("+System.DateTime.Now+") "+Datastring;

		SaveDataIn_PP();
	}
	void SaveDataIn_PP()
	{
		PlayerPrefs.SetString("RM_01",DebugText[0]);
		PlayerPrefs.SetString("RM_02",DebugText[1]);
		PlayerPrefs.SetString("RM_03",DebugText[2]);
		PlayerPrefs.SetString("RM_04",DebugText[3]);
		PlayerPrefs.SetString("RM_05",DebugText[4]);
		PlayerPrefs.SetString("RM_06",DebugText[5]);
		PlayerPrefs.SetString("RM_07",DebugText[6]);
		PlayerPrefs.SetString("RM_08",DebugText[7]);
		PlayerPrefs.SetString("RM_09",DebugText[8]);
		PlayerPrefs.SetString("RM_10",DebugText[9]);
	}
	void LoadDataIn_PP()
	{
		DebugText[0]=PlayerPrefs.GetString("RM_01");
		DebugText[1]=PlayerPrefs.GetString("RM_02");
		DebugText[2]=PlayerPrefs.GetString("RM_03");
		DebugText[3]=PlayerPrefs.GetString("RM_04");
		DebugText[4]=PlayerPrefs.GetString("RM_05");
		DebugText[5]=PlayerPrefs.GetString("RM_06");
		DebugText[6]=PlayerPrefs.GetString("RM_07");
		DebugText[7]=PlayerPrefs.GetString("RM_08");
		DebugText[8]=PlayerPrefs.GetString("RM_09");
		DebugText[9]=PlayerPrefs.GetString("RM_10");
	}
}
