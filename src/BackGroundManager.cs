/*
 * Ends the plugin's Common session when the app is paused, and restarts it and resumes LiveOps on
 * return to foreground.
 */
using UnityEngine;
using static IgaworksUnityPluginAOS;

public class BackGroundManager : MonoBehaviour {
	
	void OnApplicationPause(bool pauseStatus){
		if(pauseStatus){
			Debug.Log("go to Background");
			
			Common.endSession();
			
		}else{
			Debug.Log("go to Foreground");
			
			Common.startSession ();
			LiveOps.resume();
		}
	}
}
