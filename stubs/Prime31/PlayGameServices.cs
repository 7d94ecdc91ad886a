// Stand-in for Prime31's Google Play Games plugin: sign-in happens at once on authenticate(); shown boards,
// scores and achievements are recorded; snapshots are kept in memory by name and their results come back as events at the end of the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;
		static Dictionary<string, string> snapshots = new Dictionary<string, string>();

		public static event Action<string> saveSnapshotSucceededEvent;
		public static event Action<string> loadSnapshotSucceededEvent;
		public static event Action<string> loadSnapshotFailedEvent;

		public static bool isSignedIn() { return signedIn; }
		/// <summary>
		/// No sign-in screen and no delay, whereas the real plugin signs in asynchronously.
		/// </summary>
		public static void authenticate() { signedIn = true; Host.Record("PlayGameServices authenticate"); }
		public static void showAchievements() { Host.Record("PlayGameServices showAchievements"); }
		public static void showLeaderboards() { Host.Record("PlayGameServices showLeaderboards"); }
		public static void showLeaderboard(string leaderboardId) { Host.Record("PlayGameServices showLeaderboard " + leaderboardId); }
		public static void submitScore(string leaderboardId, long score) { Host.Record("PlayGameServices submitScore " + leaderboardId + " " + score); }
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Host.Record("PlayGameServices unlockAchievement " + achievementId); }

		public static void saveSnapshot(string snapshotName, string data)
		{
			snapshots[snapshotName] = data;
			Host.Record("PlayGameServices saveSnapshot " + snapshotName);
			Host.Post(() => { if (saveSnapshotSucceededEvent != null) saveSnapshotSucceededEvent(snapshotName); });
		}

		public static void loadSnapshot(string snapshotName)
		{
			Host.Record("PlayGameServices loadSnapshot " + snapshotName);
			bool found = snapshots.TryGetValue(snapshotName, out string data);
			Host.Post(() =>
			{
				if (found && loadSnapshotSucceededEvent != null) loadSnapshotSucceededEvent(data);
				else if (!found && loadSnapshotFailedEvent != null) loadSnapshotFailedEvent("no snapshot " + snapshotName);
			});
		}

		internal static void Reset() { signedIn = false; snapshots.Clear(); saveSnapshotSucceededEvent = null; loadSnapshotSucceededEvent = null; loadSnapshotFailedEvent = null; }
	}
}
