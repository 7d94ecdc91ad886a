// Stand-in for Prime31's AdMob plugin: banners and interstitials are recorded; an interstitial is ready once requested.
using UnityEngine;

namespace Prime31
{
	public static class AdMobAndroid
	{
		static bool interstitialReady;

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { Host.Record("AdMob createBanner " + adUnitId + " " + type + " " + placement); }
		public static void hideBanner(bool shouldHide) { Host.Record("AdMob hideBanner " + shouldHide); }
		/// <summary>
		/// Ready at once here; the real plugin is ready only after the ad has loaded.
		/// </summary>
		public static void requestInterstitial(string adUnitId) { interstitialReady = true; Host.Record("AdMob requestInterstitial " + adUnitId); }
		public static bool isInterstitialReady() { return interstitialReady; }
		public static void displayInterstitial() { interstitialReady = false; Host.Record("AdMob displayInterstitial"); }

		internal static void Reset() { interstitialReady = false; }
	}
}

public enum AdMobAndroidAd { phone_320x50 }

public enum AdMobAdPlacement { BottomCenter }
