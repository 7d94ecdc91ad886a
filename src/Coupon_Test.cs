/*
 * At start, registers the IGAWorks coupon callbacks, and tocou opens the coupon dialog. A success
 * adds the reward quantity to gems and saves, and a failure shows the returned message.
 */
using UnityEngine;

public class Coupon_Test : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		
		// 쿠폰 설정 코드 세팅
		
		IgaworksUnityPluginAOS.OnSendCouponSucceed = mOnSendCouponSucceed;
		
		IgaworksUnityPluginAOS.OnSendCouponFailed = mOnSendCouponFailed;
		
		
	}
	
	void mOnSendCouponSucceed(string msg, int itemKey, string itemName, long quantity) {
		
		// Saves right after adding, so the granted gems are stored at once.
		Singleton<DataManager>.Instance.gameData.gem += (int)quantity;
		Singleton<DataManager>.Instance.SaveData();

		EffectManager.instance.SystemMessage("+"+quantity.ToString() + " " + itemName,1);

		
	}
	
	void mOnSendCouponFailed(string msg) {
		EffectManager.instance.SystemMessage("FAIL : "+ msg,2);
	}

	void tocou()
	{
		IgaworksUnityPluginAOS.Coupon.showCouponDialog(true); 
	}

}
