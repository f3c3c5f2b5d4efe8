/*
 * Picks a per-level OpenKit leaderboard from a saved level key, shows that leaderboard or a
 * sign-in panel, and submits a coin total only when it beats the player's stored best. Start runs
 * Setup, which hides the sign-in panel, resolves LeaderboardID and re-registers the logging view
 * handlers, then sets isSetup. SetData starts the SubmitScore coroutine only for an authenticated
 * user. The coroutine waits for setup, fetches the user's top score through a callback, polls a
 * flag until that callback runs, and then compares and submits. ShowLeaderboards and SignIn share
 * LeaderboardID and the LeaderboardSignIn panel.
 */
using UnityEngine;
using System.Collections;
using OpenKit;
using Ionic.Zlib;
using MiniJSON;
using System.Text;

public class OK_Level_Leaderboard : MonoBehaviour {
		#region Start
	/// <summary>
	/// Chooses the submission path at the end of SubmitScore: true uses SubmitScoreNatively with
	/// nativeHandle, false posts with metadata and defaultHandle.
	/// </summary>
	bool submitScoreNatively = true;

	// Buttons
	[SerializeField]
	GameObject LeaderboardSignIn;

	/// <summary>
	/// Set by DetermineLeaderboardData; keeps the int default of 0 when the saved level key matches
	/// no case.
	/// </summary>
	private int LeaderboardID;

	/// <summary>
	/// Set last in Setup; SubmitScore spins on it so it never builds a leaderboard from an
	/// unresolved LeaderboardID.
	/// </summary>
	private bool isSetup;
		
	// Analytics variables/methods below
	private AnalyticsHelper analytics;
	
	// Use this for initialization

	private void Start () {
		Setup();
		// analytics is assigned only here, so ShowLeaderboards expects Start to have run first.
		analytics = GameObject.Find("Analytics").GetComponent<AnalyticsHelper>();
	}

	private void Setup() {
		LeaderboardSignIn.SetActive (false);
						
		// Choose leaderboard depending on level!
		DetermineLeaderboardData ();

		// Taken off first: the handlers are static, so a reloaded scene would add them again.
		OKManager.ViewWillAppear -= ViewWillAppear;
		OKManager.ViewDidAppear -= ViewDidAppear;
		OKManager.ViewWillDisappear -= ViewWillDisappear;
		OKManager.ViewDidDisappear -= ViewDidDisappear;
		OKManager.ViewWillAppear += ViewWillAppear;
		OKManager.ViewDidAppear += ViewDidAppear;
		OKManager.ViewWillDisappear += ViewWillDisappear;
		OKManager.ViewDidDisappear += ViewDidDisappear;

		isSetup = true;
	}

	void DetermineLeaderboardData() {
		// A missing key falls back to "Level_1", so with nothing saved the ID becomes 1243.
		string levelID = PlayerPrefs.GetString ("level_loaded", "Level_1");
				switch(levelID)
				{
				case "Level_1":
						LeaderboardID = 1243;
						break;
				case "Level_2":
						LeaderboardID = 1244;
						break;
				case "Level_3":
						LeaderboardID = 1245;
						break;
				case "Level_4":
						LeaderboardID = 1246;
						break;
				case "Level_5":
						LeaderboardID = 1247;
						break;
				case "Level_6":
						LeaderboardID = 1248;
						break;
				case "Level_7":
						LeaderboardID = 1249;
						break;
				case "Level_8":
						LeaderboardID = 1250;
						break;
				case "Level_9":
						LeaderboardID = 1251;
						break;
				case "Level_10":
						LeaderboardID = 1252;
						break;
				}
	}

	#endregion
	#region Submit Score

	/// <summary>
	/// Scores from a signed-out player are dropped here, not queued for later.
	/// </summary>
	public void SetData(int _coins) {
		if (OKManager.IsCurrentUserAuthenticated ()) {
						StartCoroutine(SubmitScore (_coins));
				}
	}

	#endregion


	#region OKManager delegate callbacks

	/// <summary>
	/// Each handler only logs the view transition.
	/// </summary>
	private static void ViewWillAppear(object sender, System.EventArgs e) {		
		Debug.Log ("OK ViewWillAppear");
	}

	private static void ViewWillDisappear(object sender, System.EventArgs e) {		
		Debug.Log ("OK ViewWillDisappear");
	}
	
	private static void ViewDidAppear(object sender, System.EventArgs e) {		
		Debug.Log ("OK ViewDidAppear");
	}
	
	private static void ViewDidDisappear(object sender, System.EventArgs e) {		
		Debug.Log ("OK ViewDidDisappear");
	}
	
	#endregion

	#region UI Buttons

	/// <summary>
	/// Opens the login dialog without checking the result or touching the sign-in panel.
	/// </summary>
	private void ShowLoginUI() {
		OKLog.Info("Showing login UI");
		
		// show the login dialog, and hide it when done
		OKManager.ShowLoginToOpenKitWithDismissCallback(() => {
			OKLog.Info("Finished showing OpenKit login window, in the callback");
		});
	}

	/// <summary>
	/// The callback runs when the dialog is dismissed; only a successful login hides the panel and
	/// opens this level's board, otherwise the panel stays as it was.
	/// </summary>
	public void SignIn() {
				OKManager.ShowLoginToOpenKitWithDismissCallback(() => {
						OKLog.Info ("Finished showing OpenKit login window, in the callback");
				
						if (OKManager.IsCurrentUserAuthenticated ()) {
								LeaderboardSignIn.SetActive (false);
								OKManager.ShowLeaderboard (LeaderboardID);
						}
				});
		}
		
		public void HideLoginPage() {
				LeaderboardSignIn.SetActive (false);
		}


	/// <summary>
	/// Analytics are recorded only on the authenticated path; a signed-out player just gets the
	/// sign-in panel.
	/// </summary>
	public void ShowLeaderboards()
	{
				if (OKManager.IsCurrentUserAuthenticated ()) {
						Debug.Log ("User is already logged in!");
			analytics.ChangeTrackingEVar(7, "Leaderboard");
			analytics.TrackCustomAppState("Leaderboard");

						LeaderboardSignIn.SetActive (false);
						OKManager.ShowLeaderboard (LeaderboardID);
				} else {
						Debug.Log ("User is NOT logged in!");
						LeaderboardSignIn.SetActive (true);
				}
	}

	#endregion

	#region Score Submission/Retrieval
	
	/// <summary>
	/// coinsEarned is the new total; the coroutine submits it only when it exceeds the user's best
	/// on this level's board.
	/// </summary>
	IEnumerator SubmitScore(int coinsEarned) {
				while(!isSetup)
						yield return null;

				OKLeaderboard leaderboard = new OKLeaderboard();
				leaderboard.LeaderboardID = LeaderboardID;

				// Stays 0 when the user has no score or the fetch fails, so any positive total is
				// then submitted.
				long userScore = 0;
				
				bool foundScore = false;
				leaderboard.GetUsersTopScore((OKScore oldScore, OKException err) => {
						if(err == null) {
							if(oldScore == null) {
									Debug.Log("User does not have a score for this leaderboard.");
								}
								else {
									Debug.Log("Got user's best score: " + oldScore);
									userScore = oldScore.scoreValue;
								}
						} else {
					Debug.Log("Error getting best score: " + err.Message);
						}
						// Set on every outcome, success, no score or error, so the wait loop below
						// always ends once the callback fires.
						foundScore = true;
						});
				
				while(!foundScore)
						yield return null;
		
				// Equal scores are not resubmitted: best 120 with 120 earned stops here; 150
				// earned goes on and is submitted.
				if(userScore >= coinsEarned) {
						Debug.Log("Score is not best! Leaderboard: " + userScore + "  Current: " + coinsEarned );
						yield break;
				}
		
				userScore = coinsEarned;

				string scoreString = userScore.ToString();
				
				// report the score we have
				var score = new OKScore(userScore, LeaderboardID);
				score.displayString = scoreString;
				
				var nativeHandle = new System.Action<bool, string>((success, errorMessage) => {
						if(success) {
							Debug.Log("Score submitted successfully!");
						}
						else {
							Debug.Log("Score did not submit. Error: " + errorMessage);
						}
				});

				var defaultHandle = new System.Action<OKScore, OKException>((retScore, err) => {
						if(err == null) {
							Debug.Log("Score submitted successfully: " + retScore.ToString());
						}
						else {
							Debug.Log("Score post failed: " + err.Message);
						}
				});
		
				// Both handlers are built above, but only the one for the chosen path is passed
				// on.
				if(submitScoreNatively) {
						score.SubmitScoreNatively(nativeHandle);
				} else {
						// The non-native path attaches this fixed metadata buffer before posting.
						score.MetadataBuffer = new byte[] { 0x20, 0x20, 0x20, 0x20, 0x80 };
						score.SubmitScore(defaultHandle);
				}
		}

	#endregion
}
