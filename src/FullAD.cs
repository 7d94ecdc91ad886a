/*
 * Requests an Android AdMob interstitial on start, then a coroutine polls each frame until it is
 * ready and shows it only if the "ad" preference is zero and ActiveAds is set. The first run shows
 * none and only sets the FIRSTADMOB flag.
 */
using UnityEngine;
using System.Collections;


public class FullAD : MonoBehaviour {

	public int PersentAds;
	public string InterstitalADMOB;
	public string InterstitalADMOB_ios;
	public bool ActiveAds;
	public bool LoadingBool;
	public GameObject LoadingOb;


	void CheckFirstAdmob()
	{
		if(PlayerPrefs.GetInt("FIRSTADMOB")==0)
		{
			ActiveAds=false;
			PlayerPrefs.SetInt("FIRSTADMOB",1);
		}
		else
		{
			// Range gives 0 to 99 and the test is inclusive, so PersentAds 30 gives 31 chances in
			// 100.
			int random=Random.Range(0,100);

			if(random <=PersentAds)
			{
				ActiveAds=true;
			}
			else
			{
				ActiveAds=false;

				// A skipped ad tells LoadingOb by message, if it has a receiver.
				if(LoadingBool)
				{
					LoadingOb.SendMessage("LoadingReduce",SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	// Use this for initialization
	void Start () {

		ActiveAds=true;
		
		CheckFirstAdmob();

		Prime31.AdMobAndroid.requestInterstitial(InterstitalADMOB);
		StartCoroutine("ReceiveAD");
	}
	IEnumerator ReceiveAD()
	{
		while(!Prime31.AdMobAndroid.isInterstitialReady())
		{
			yield return null;
		}


		if(PlayerPrefs.GetInt("ad")==0 && ActiveAds)
		{
			Prime31.AdMobAndroid.displayInterstitial();
		}
	}
}
