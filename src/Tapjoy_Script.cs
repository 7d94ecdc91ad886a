/*
 * Starts Tapjoy when the object loads, requests one placement, and turns reported points into
 * gems.
 */
using UnityEngine;
using System.Collections;

public class Tapjoy_Script : MonoBehaviour {

	public string SdkName;
	public string PlacementName;

	void Start () {
		Prime31.Tapjoy.init( SdkName, true );
		Prime31.Tapjoy.getCurrencyBalanceResponseEvent += delegate(int points) { if (this != null) GetGold(points); };
		StartCoroutine("InitTapjoyADS");

	}

	IEnumerator InitTapjoyADS(){
		// Requests the placement 0.35 seconds after init instead of in the same frame.
		yield return new WaitForSeconds(0.35f);
		Prime31.Tapjoy.requestPlacement(PlacementName);
	}

	void GetGold(int getpoint){
		if (getpoint != 0) {
			DataManager.Instance.LoadData();
			DataManager.Instance.gameData.gem += getpoint;
			DataManager.Instance.SaveData();
			// Deducts the same number of points from the Tapjoy balance after the gems are saved
			// locally.
			Prime31.Tapjoy.spendCurrency (getpoint);
			RewardManager.instance.GetData("FREE GEM : +" + getpoint);
			DebugManager.instance.GetData("FREE GEM : +" + getpoint);
			EffectManager.instance.AudioPlay (AUDIO.BUTTON_1);
			EffectManager.instance.SystemMessage("GET " + getpoint + " GEM", 1);
		}
	}

	void ShowTapjoy(){
		// Shows nothing when the placement has no loaded content.
		if (Prime31.Tapjoy.isPlacementContentAvailable(PlacementName))
			Prime31.Tapjoy.showPlacementContent(PlacementName);
	}

	void GetAvailGem(){
		// Only asks for the balance; this method receives no result.
		Prime31.Tapjoy.getCurrencyBalance();
	}
}
