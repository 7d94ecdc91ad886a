// Stand-in for the IGAWorks Android plugin (Common, Adbrix, LiveOps, Coupon, Adpopcorn): calls are recorded.
// Offerwall rewards and coupon results come back through its callbacks, starting at nothing earned and no valid
// coupon; tests may feed them.
using System;
using UnityEngine;

namespace IgaworksUnityAOS { }

public class IgaworksUnityPluginAOS
{
	public delegate void SendCouponSucceed(string msg, int itemKey, string itemName, long quantity);
	public delegate void SendCouponFailed(string msg);

	public static SendCouponSucceed OnSendCouponSucceed;
	public static SendCouponFailed OnSendCouponFailed;

	public static class Common
	{
		public static void startSession() { Host.Record("Igaworks startSession"); }
		public static void endSession() { Host.Record("Igaworks endSession"); }
	}

	public static class Adbrix
	{
		public static void retention(string activityName) { Host.Record("Adbrix retention " + activityName); }
		public static void retention(string activityName, string subActivityName) { Host.Record("Adbrix retention " + activityName + " " + subActivityName); }
		public static void firstTimeExperience(string activityName) { Host.Record("Adbrix firstTimeExperience " + activityName); }
	}

	public static class LiveOps
	{
		public static void requestPopupResource() { Host.Record("LiveOps requestPopupResource"); }
		public static void showPopUp(string spaceKey) { Host.Record("LiveOps showPopUp " + spaceKey); }
		public static void resume() { Host.Record("LiveOps resume"); }
	}

	public static class Coupon
	{
		// The coupon the player enters in the dialog; none is valid until a test sets one.
		public static string itemName;
		public static int itemKey;
		public static long quantity;

		public static void showCouponDialog(bool isOverlay)
		{
			Host.Record("Coupon showCouponDialog");
			if (quantity > 0)
			{
				if (OnSendCouponSucceed != null) OnSendCouponSucceed("coupon used", itemKey, itemName, quantity);
				quantity = 0;
			}
			else if (OnSendCouponFailed != null) OnSendCouponFailed("invalid coupon");
		}
	}

	public static class Adpopcorn
	{
		public static event Action<int> rewardEvent;
		// Reward points earned on the offerwall; nothing until a test feeds some.
		public static int earned;

		public static void openOfferwall()
		{
			Host.Record("Adpopcorn openOfferwall");
			int reward = earned;
			earned = 0;
			if (reward > 0 && rewardEvent != null) rewardEvent(reward);
		}

		internal static void Reset() { rewardEvent = null; }
	}

	internal static void Reset()
	{
		OnSendCouponSucceed = null; OnSendCouponFailed = null;
		Coupon.quantity = 0; Adpopcorn.earned = 0;
		Adpopcorn.Reset();
	}
}
