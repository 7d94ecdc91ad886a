using UnityEngine;

public class Hide_Banner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Prime31.AdMobAndroid.hideBanner(true);
	
	}

}
