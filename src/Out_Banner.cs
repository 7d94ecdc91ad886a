using UnityEngine;

public class Out_Banner : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("ad")==0)
		{
			Prime31.AdMobAndroid.hideBanner(false);
		}
	}
}
