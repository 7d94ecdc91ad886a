/*
 * Opens Google Play Games leaderboards or achievements when signed in; otherwise it starts sign-in
 * and shows nothing until called again.
 */
using UnityEngine;

public class WORLDSCORE : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void showleaderboard()
	{
		if( Prime31.PlayGameServices.isSignedIn() )
		{
			Prime31.PlayGameServices.showLeaderboards();
		}
		else
		{
			Prime31.PlayGameServices.authenticate();
			
		}
	}

	void ShowAchieve()
	{
		if( Prime31.PlayGameServices.isSignedIn() )
		{
			Prime31.PlayGameServices.showAchievements();
		}
		else
		{
			Prime31.PlayGameServices.authenticate();
		}
	}
}
