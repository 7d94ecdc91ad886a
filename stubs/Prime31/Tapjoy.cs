// Stand-in for Prime31's Tapjoy plugin: calls are recorded; content is available once a placement is requested;
// the currency balance starts at 0 and is reported through an event. Tests may feed points.
using System;
using UnityEngine;

namespace Prime31
{
	public static class Tapjoy
	{
		static bool requested;
		public static int balance;

		public static event Action<int> getCurrencyBalanceResponseEvent;

		public static void init(string sdkKey, bool debug) { Host.Record("Tapjoy init " + sdkKey); }
		public static void requestPlacement(string placementName) { requested = true; Host.Record("Tapjoy requestPlacement " + placementName); }
		public static bool isPlacementContentAvailable(string placementName) { return requested; }
		public static void showPlacementContent(string placementName) { Host.Record("Tapjoy showPlacementContent " + placementName); }
		public static void spendCurrency(int amount) { balance -= amount; Host.Record("Tapjoy spendCurrency " + amount); }
		public static void getCurrencyBalance()
		{
			Host.Record("Tapjoy getCurrencyBalance");
			if (getCurrencyBalanceResponseEvent != null) getCurrencyBalanceResponseEvent(balance);
		}

		internal static void Reset() { requested = false; balance = 0; getCurrencyBalanceResponseEvent = null; }
	}
}
