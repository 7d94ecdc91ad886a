/*
 * At start, sets UNITYADS to 0, marks FIRSTRUN_, and resets a stored language index of 8 or more
 * to 0.
 */
using UnityEngine;

public class Main_DataReset : MonoBehaviour {



	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("UNITYADS",0);

		StartCheck();

	}

	void CheckArray()
	{
	}

	
	void StartCheck () { // 처음을 체크함
		
		
		if(PlayerPrefs.GetInt("FIRSTRUN_") == 0)
		{
			PlayerPrefs.SetInt("FIRSTRUN_",1);			
		}

		if(PlayerPrefs.GetInt("Language") >= 8)
		{
			PlayerPrefs.SetInt("Language",0);
		}
		
	}
}
