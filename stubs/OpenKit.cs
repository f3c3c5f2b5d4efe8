// Stand-in for the OpenKit leaderboard and sign-in service: the login view signs in a local player,
// and the scores sent to a board are kept in memory, answered back and listed when a board shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace OpenKit
{
	public static class OKManager
	{
		public static event EventHandler ViewWillAppear, ViewDidAppear, ViewWillDisappear, ViewDidDisappear;
		static bool signedIn;

		public static bool IsCurrentUserAuthenticated() { return signedIn; }

		/// <summary>
		/// Signs in at once, sending every view event and then the callback within this call; the
		/// real service shows a login screen that the player may dismiss.
		/// </summary>
		public static void ShowLoginToOpenKitWithDismissCallback(Action callback)
		{
			Raise(ViewWillAppear);
			Raise(ViewDidAppear);
			signedIn = true;
			Debug.Log("OpenKit: signed in as the local player");
			Raise(ViewWillDisappear);
			Raise(ViewDidDisappear);
			callback();
		}

		public static void ShowLeaderboard(int leaderboardID)
		{
			Debug.Log("Leaderboard " + leaderboardID + ": " + string.Join(", ", OKScore.sent.Where(s => s.OKLeaderboardID == leaderboardID).OrderByDescending(s => s.scoreValue).Select(s => s.scoreValue)));
		}

		public static void ShowLeaderboards()
		{
			Debug.Log("Leaderboards: " + OKScore.sent.Select(s => s.OKLeaderboardID).Distinct().Count());
			foreach (int id in OKScore.sent.Select(s => s.OKLeaderboardID).Distinct().OrderBy(id => id)) ShowLeaderboard(id);
		}

		static void Raise(EventHandler handler)
		{
			if (handler != null) handler(null, EventArgs.Empty);
		}
	}

	public static class OKLog
	{
		public static void Info(string message) { Debug.Log("OKLog: " + message); }
	}

	public class OKException : Exception
	{
		public OKException(string message) : base(message) { }
	}

	public class OKLeaderboard
	{
		public int LeaderboardID;

		// Answers at once with the player's best score on this board, or null.
		public void GetUsersTopScore(Action<OKScore, OKException> callback)
		{
			callback(OKScore.sent.Where(s => s.OKLeaderboardID == LeaderboardID).OrderByDescending(s => s.scoreValue).FirstOrDefault(), null);
		}
	}

	public class OKScore
	{
		internal static readonly List<OKScore> sent = new List<OKScore>();
		public long scoreValue;
		public int OKLeaderboardID;
		public string displayString;
		public byte[] MetadataBuffer;

		public OKScore(long scoreValue, int leaderboardID)
		{
			this.scoreValue = scoreValue;
			OKLeaderboardID = leaderboardID;
		}

		/// <summary>
		/// Both submit calls only keep the score in this process's memory and always report
		/// success, where the real service sends it to its leaderboard server.
		/// </summary>
		public void SubmitScoreNatively(Action<bool, string> callback)
		{
			sent.Add(this);
			callback(true, null);
		}

		public void SubmitScore(Action<OKScore, OKException> callback)
		{
			sent.Add(this);
			callback(this, null);
		}

		public override string ToString() { return displayString ?? scoreValue.ToString(); }
	}
}
