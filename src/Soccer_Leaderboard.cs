/*
 * Submits the player's coin total to one fixed OpenKit leaderboard when it beats their stored
 * best, and shows that leaderboard or a sign-in panel. Setting CurrentScore stores the value and,
 * for an authenticated user, starts the SubmitScore coroutine. That coroutine fetches the user's
 * top score through a callback, polls a flag until the callback runs, then compares and submits
 * through the native or default path. Start runs Setup, which hides the sign-in panel and adds the
 * logging view handlers, then looks up analytics.
 */
using UnityEngine;
using System.Collections;
using OpenKit;
using Ionic.Zlib;
using MiniJSON;

public class Soccer_Leaderboard : MonoBehaviour {
	/// <summary>
	/// Constant, so showing and submitting always use the same board and SubmitScore needs no setup
	/// wait.
	/// </summary>
	private const int LeaderboardID = 1242;
	/// <summary>
	/// Chooses the submission path at the end of SubmitScore.
	/// </summary>
	bool submitScoreNatively = true;

	// Buttons
	[SerializeField]
	GameObject LeaderboardSignIn;
	
	/// <summary>
	/// Backing field for CurrentScore.
	/// </summary>
	private int coinsEarned;
	
	// Analytics variables/methods below
	private AnalyticsHelper analytics;


	#region Start
		[HideInInspector]
		public int CurrentScore
				{
				get {return coinsEarned; }
				// Every assignment starts a new coroutine when signed in; SubmitScore reads
				// CurrentScore only after the fetch returns, so it compares whatever value is
				// current then, not the value set here.
				set {
						coinsEarned = value;
				
						if (OKManager.IsCurrentUserAuthenticated ()) {
								StartCoroutine(SubmitScore ());
						}
				}
		}

	// Use this for initialization
	void Start () {
		// Setup runs before analytics is assigned, so nothing in Setup may use analytics.
		Setup ();

		analytics = GameObject.Find("Analytics").GetComponent<AnalyticsHelper>();
	}
	
	private void Setup() {
		LeaderboardSignIn.SetActive (false);
	   
		// Registers the view handlers on OKManager's static events.
		OKManager.ViewWillAppear += ViewWillAppear;
		OKManager.ViewDidAppear += ViewDidAppear;
		OKManager.ViewWillDisappear += ViewWillDisappear;
		OKManager.ViewDidDisappear += ViewDidDisappear;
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
		/// Opens the login dialog without checking the result or changing the panel.
		/// </summary>
		private void ShowLoginUI() {
				OKLog.Info("Showing login UI");
				
				// show the login dialog, and hide it when done
				OKManager.ShowLoginToOpenKitWithDismissCallback(() => {
						OKLog.Info("Finished showing OpenKit login window, in the callback");
				});
		}
		
		/// <summary>
		/// Only a successful login hides the panel and opens this board; otherwise the panel stays.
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
	/// Analytics are recorded before the authentication check, so signed-out taps are counted too.
	/// </summary>
	public void ShowLeaderboards()
	{
		analytics.ChangeTrackingEVar(7, "Leaderboard");
		analytics.TrackCustomAppState("Leaderboard");

		if (OKManager.IsCurrentUserAuthenticated ()) {

				Debug.Log ("User is already logged in!");
						LeaderboardSignIn.SetActive (false);
						OKManager.ShowLeaderboard (LeaderboardID);
				} else {
						Debug.Log ("User is NOT logged in!");
						LeaderboardSignIn.SetActive (true);

				}
	}

		#endregion
		
		#region Score Submission/Retrieval
		
		IEnumerator SubmitScore() {				
				OKLeaderboard leaderboard = new OKLeaderboard();
				leaderboard.LeaderboardID = LeaderboardID;
				
				// Stays 0 when there is no stored score or the fetch fails, so any positive total
				// is then submitted.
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
						// Set on every outcome, so the wait loop below ends once the callback
						// fires.
						foundScore = true;
						});
				
				while(!foundScore)
						yield return null;
				
				// Equal scores are not resubmitted: best 80 with CurrentScore 80 stops here; 95
				// goes on and is submitted.
				if(userScore >= CurrentScore) {
						Debug.Log("Score is not best! Leaderboard: " + userScore + "  Current: " + CurrentScore );
			yield break;
				}
						
				userScore = CurrentScore;
				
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
				
				// Only the handler for the chosen path is used.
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
