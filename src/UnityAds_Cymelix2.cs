/*
 * Lets the player watch a rewarded video in exchange for a free weapon draw from the weapon shop.
 * Start initializes ads and grays the watch button until an ad is ready. A
 * finished view calls the shop's ad-purchase method.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAds_Cymelix2 : MonoBehaviour {

	public string AD_ID;
	public string AD_ID_IOS;
	public UISprite Sprite_WatchVideo;
    public bool ADS_ACTIVE = true;
	// Use this for initialization
	void Start () {
		ADS_ACTIVE = true;
		Advertisement.Initialize (AD_ID);
		SetBtn ();
	}

	IEnumerator LoadADS(){
		while (!Advertisement.IsReady ()) yield return null;
		Debug.Log ("ADS_IS_READY");
	}

	IEnumerator LoadADS_Draw(){
		Sprite_WatchVideo.color = Color.gray;
		while (!Advertisement.IsReady ()) yield return null;
		Sprite_WatchVideo.color = Color.white;
	}

	void SetBtn(){
		StartCoroutine ("LoadADS_Draw");
		// GetInt returns 0 when the UNITYADS key was never saved, so LoadADS also runs on a fresh
		// install.
		if (PlayerPrefs.GetInt ("UNITYADS") == 0) {
			StartCoroutine("LoadADS");
		} else {
			//EXIT
		}
	}

	void ViewViedeo_WeaponDraw(){
		// A filled slot 59 is treated as a full inventory and blocks the draw.
		if(DataManager.Instance.gameData.Sword_Index[59] == 0){
			if (Advertisement.IsReady ()) {
                if (ADS_ACTIVE == true) {
                    ADS_ACTIVE = false;
                    ShowOptions options = new ShowOptions();
                    options.resultCallback = delegate (ShowResult result) {
                        ADS_ACTIVE = true;
                        if (result.ToString() == "Finished") {
                            EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
                            Weapon_Shop.instance.BUY_WEAPON_GOLD_UNITYADS();
                        }
                    };
                    Advertisement.Show(null, options);
                }
			} else {
				// When no ad is ready, it only initializes again and shows nothing, so the player
				// must press again.
				Advertisement.Initialize (AD_ID);
			}
		} else {
			EffectManager.instance.SystemMessage("INVENTORY IS FULL",2);
		}
	}
}
