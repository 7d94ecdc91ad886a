using UnityEngine;

public class Google_Login : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if(!Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.authenticate();
		}
	
	}

}
