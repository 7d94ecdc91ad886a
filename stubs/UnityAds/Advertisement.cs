// Stand-in for Unity Ads: calls are recorded; an ad is ready once initialized, and a shown video finishes at the end of the next frame.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId) { initialized = true; Host.Record("UnityAds Initialize " + appId); }
		public static bool IsReady() { return initialized; }
		public static void Show(string zoneId, ShowOptions options)
		{
			Host.Record("UnityAds Show");
			if (options != null && options.resultCallback != null) Host.Post(() => options.resultCallback(ShowResult.Finished));
		}

		internal static void Reset() { initialized = false; }
	}
}
