/*
 * The in-game interstitial: requests the AdMob interstitial at start, and ShowAds shows it when
 * ads are on (PlayerPrefs "ad" is 0), as FullAD does.
 */
using UnityEngine;

public class FullAD_InGame_LORVOMEX : MonoBehaviour {

	public static FullAD_InGame_LORVOMEX instance;
	public string InterstitalADMOB;

	void Awake () {
		instance = this;
	}

	void Start () {
		Prime31.AdMobAndroid.requestInterstitial(InterstitalADMOB);
	}

	public void ShowAds () {
		if(PlayerPrefs.GetInt("ad")==0 && Prime31.AdMobAndroid.isInterstitialReady())
		{
			Prime31.AdMobAndroid.displayInterstitial();
		}
	}
}
