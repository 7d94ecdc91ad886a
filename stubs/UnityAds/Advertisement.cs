// Stand-in for Unity Ads: calls are recorded; an ad has loaded by the frame after the first Initialize, and a shown
// video ends at the end of the next frame, finished unless a test has the player end it otherwise (Result).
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
		static int readyFrame = -1;
		internal static ShowResult Result = ShowResult.Finished;

		public static void Initialize(string appId)
		{
			if (readyFrame < 0) readyFrame = World.FrameCount + 1;
			Host.Record("UnityAds Initialize " + appId);
		}
		public static bool IsReady() { return readyFrame >= 0 && World.FrameCount >= readyFrame; }
		public static void Show(string zoneId, ShowOptions options)
		{
			Host.Record("UnityAds Show");
			ShowResult result = Result;
			if (options != null && options.resultCallback != null) Host.Post(() => options.resultCallback(result));
		}

		internal static void Reset() { readyFrame = -1; Result = ShowResult.Finished; }
	}
}
