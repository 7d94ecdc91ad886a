/*
 * Offers an optional rewarded video in a game scene that pays gold scaled by the equipped sword's
 * rarity. Start sets the reward and rolls whether the offer panel appears. ViewViedeo plays the ad
 * and pays only on a finished view.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAds_InGame : MonoBehaviour {
	
	public string AD_ID;
	public string AD_ID_IOS;
	public int GiveGold;
	public GameObject FREEGOLDOB;
	public GameObject FREEGOLBTN;
	private int RandomNumber;
	public int PersentAD;
	private bool thisactive;
	public UILabel Label_GemNum;
	public bool ADS_ACTIVE = true;
	// Use this for initialization
	void RewardSetting(){
		// Multiplies the inspector value in place, so it must run only once per load. For example,
		// 50 gold with rarity 3 becomes 150.
		GiveGold = GiveGold * CheckWeaponGrade ();
		Label_GemNum.text = "+" + GiveGold;

	}


	int CheckWeaponGrade(){
		var refWeapon = DataTableManager.Instance.refWeapon;
		int nowweapon = Singleton<DataManager>.Instance.gameData.Sword_Index[0];
		int Checknum = refWeapon [nowweapon].ITEM_RARITY ;
		Debug.Log ("RARE : " + Checknum);
		return Checknum;
	}
	void Start () {
		ADS_ACTIVE = true;
		thisactive = false;
		FREEGOLDOB.SetActive (false);
		RewardSetting ();
		// Random.Range with int arguments excludes 100, so values run from 0 to 99. With PersentAD
		// at 30, the panel shows for 31 of those 100 values.
		RandomNumber = Random.Range (0, 100);
		if (PersentAD >= RandomNumber) {
			FREEGOLDOB.SetActive(true);
			StartCoroutine("LoadADS");
		} else {
			FREEGOLDOB.SetActive(false);
		}

	}
	IEnumerator LoadADS(){
		Advertisement.Initialize (AD_ID);
		while (!Advertisement.IsReady ()) yield return null;
		Debug.Log ("ADS_IS_READY");
		FREEGOLDOB.SetActive(true);
	}

	void ViewViedeo(){
		// ADS_ACTIVE blocks a second show while one is running. Any result of the video or the next
		// Start sets it back to true.
		if (ADS_ACTIVE == true) {
			if (Advertisement.IsReady ()) {
				ADS_ACTIVE = false;
				ShowOptions options = new ShowOptions ();
				options.resultCallback = delegate(ShowResult result){
					ADS_ACTIVE = true;
					if (result.ToString () == "Finished") {
						DataManager.Instance.gameData.gold += GiveGold;
						DataManager.Instance.SaveData ();
						FREEGOLBTN.SetActive (false);
						EffectManager.instance.SystemMessage ("GET " + GiveGold + " GOLD", 1);
						EffectManager.instance.AudioPlay (AUDIO.BUTTON_1);
					}
				};
				Advertisement.Show (null, options);
			}
		}
	}
}
