/*
 * Grants gems for Adpopcorn offerwall rewards. In test mode it also draws an on-screen button that
 * opens the offerwall.
 */
using UnityEngine;
using static IgaworksUnityPluginAOS;

public class Adpopcon_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Adpopcorn.rewardEvent += delegate(int reward) { if (this != null) GetGold(reward); };
	}

	public bool TestMode;
	
	/// <summary>
	/// Reloads saved data before adding, so the gems go onto the stored total, then saves and shows
	/// the reward. A zero amount is ignored.
	/// </summary>
	void GetGold(int getgoldint){
		if (getgoldint != 0) {
			DataManager.Instance.LoadData();
			DataManager.Instance.gameData.gem += getgoldint;
			DataManager.Instance.SaveData();
			RewardManager.instance.GetData("FREE GEM : +" + getgoldint);
			DebugManager.instance.GetData("FREE GEM : +" + getgoldint);
			EffectManager.instance.AudioPlay (AUDIO.BUTTON_1);
			EffectManager.instance.SystemMessage("GET " + getgoldint + " GEM", 1);
		}
	}

	void OnGUI() {
		if (TestMode)
		{
			if (GUI.Button(new Rect(0,0,100,100), "AD"))
			{
				ViewFreeShop();
			}
		}   
	}
	
	void ViewFreeShop() {
		Adpopcorn.openOfferwall();
	}
}
