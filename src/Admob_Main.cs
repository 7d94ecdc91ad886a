/*
 * On start, creates a bottom-centered 320x50 Android AdMob banner while the saved "ad" preference
 * is zero.
 */
using UnityEngine;


//배너 세팅
public class Admob_Main : MonoBehaviour {

	

	public string BannerAdmob;
	public string BannerAdmob_IOS;

	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.GetInt("ad")==0)
		{
				
			Prime31.AdMobAndroid.createBanner(BannerAdmob,AdMobAndroidAd.phone_320x50,AdMobAdPlacement.BottomCenter);
				
		}
	}
}
