/*
 * Lobby version of the rewarded video offer. It pays gems scaled by the equipped sword's rarity
 * and logs each grant with the reward and debug managers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAds_InLobby : MonoBehaviour {
	
	public string AD_ID;
	public string AD_ID_IOS;
	public int GiveGem;
	public GameObject FREEGOLDOB;

	private int RandomNumber;
	public int PersentAD;
	public UILabel Label_GemNum;
	public bool ADS_ACTIVE = true;
	// Use this for initialization
	void Start () {
		ADS_ACTIVE = true;
		// The offer panel stays hidden unless the roll passes, and even then it appears only when
		// LoadADS finds an ad ready.
		FREEGOLDOB.SetActive (false);
		RewardSetting ();
		RandomNumber = Random.Range (0, 100);
		// Rolls run from 0 to 99, so a PersentAD of 0 still passes on a roll of 0, and 99 or more
		// always passes.
		if (PersentAD >= RandomNumber) {
			StartCoroutine("LoadADS");
		} else {
			FREEGOLDOB.SetActive(false);
		}
		
	}

	void RewardSetting(){
		// Scales the inspector value in place once per load. For example, 5 gems with rarity 2 are
		// shown and paid as 10.
		GiveGem = GiveGem * CheckWeaponGrade ();
		Label_GemNum.text = "+" + GiveGem;
		
	}
	int CheckWeaponGrade(){
		var refWeapon = DataTableManager.Instance.refWeapon;
		int nowweapon = Singleton<DataManager>.Instance.gameData.Sword_Index[0];
		int Checknum = refWeapon [nowweapon].ITEM_RARITY ;
		Debug.Log ("RARE : " + Checknum);
		return Checknum;
	}
	
	IEnumerator LoadADS(){
		Advertisement.Initialize (AD_ID);
		while (!Advertisement.IsReady ()) yield return null;
		Debug.Log ("ADS_IS_READY");
		FREEGOLDOB.SetActive(true);
	}

	void ViewViedeo(){
		// Both ad readiness and the ADS_ACTIVE latch must hold. The latch reopens on any
		// result of the video.
		if (Advertisement.IsReady () && ADS_ACTIVE == true) {
			ADS_ACTIVE = false;
			ShowOptions options = new ShowOptions();
			options.resultCallback = delegate(ShowResult result){
				ADS_ACTIVE = true;
				if(result.ToString() == "Finished"){
					DataManager.Instance.gameData.gem += GiveGem;
					DataManager.Instance.SaveData();
					FREEGOLDOB.SetActive(false);
					RewardManager.instance.GetData("FREE GEM(VIEW VIDEO) : +" + GiveGem);
					DebugManager.instance.GetData("FREE GEM(VIEW VIDEO) : +" + GiveGem);
					EffectManager.instance.SystemMessage("GET " + GiveGem + " GEM", 1);
					EffectManager.instance.AudioPlay(AUDIO.BUTTON_1);
				}
			};
			Advertisement.Show(null, options);
		}
	}
}
