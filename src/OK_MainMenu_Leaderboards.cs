/*
 * Main-menu entry point to OpenKit's full list of leaderboards rather than one board. Start looks
 * up analytics, then Setup hides the sign-in panel and re-registers the logging view handlers.
 * ShowLeaderboards opens the list for an authenticated user and otherwise shows the sign-in panel;
 * SignIn opens the list after a successful login.
 */
using UnityEngine;
using OpenKit;

public class OK_MainMenu_Leaderboards : MonoBehaviour {

		#region Start
		[SerializeField]
		GameObject LeaderboardSignIn;
	
		// Analytics variables/methods below
		private AnalyticsHelper analytics;


		// Use this for initialization
		void Start () {
				// Looked up before Setup, so analytics is available to the button methods.
				analytics = GameObject.Find("Analytics").GetComponent<AnalyticsHelper>();
				Setup ();
		}
		
		private void Setup() {
				LeaderboardSignIn.SetActive (false);
				
				// Taken off first: the handlers are static, so a reloaded scene would add them again.
				OKManager.ViewWillAppear -= ViewWillAppear;
				OKManager.ViewDidAppear -= ViewDidAppear;
				OKManager.ViewWillDisappear -= ViewWillDisappear;
				OKManager.ViewDidDisappear -= ViewDidDisappear;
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
		/// The callback runs when the login dialog is dismissed; the list opens and the panel hides
		/// only if login succeeded.
		/// </summary>
		public void SignIn() {
				OKManager.ShowLoginToOpenKitWithDismissCallback(() => {
						OKLog.Info ("Finished showing OpenKit login window, in the callback");
						
						if (OKManager.IsCurrentUserAuthenticated ()) {
								LeaderboardSignIn.SetActive (false);
								OKManager.ShowLeaderboards ();
						}
				});
		}


		public void HideLoginPage() {
				LeaderboardSignIn.SetActive (false);
		}
		
		/// <summary>
		/// Analytics are recorded only when the list is actually opened; signed-out players see the
		/// panel instead.
		/// </summary>
		public void ShowLeaderboards() {				
				if (OKManager.IsCurrentUserAuthenticated ()) {
						Debug.Log ("User is already logged in!");
						LeaderboardSignIn.SetActive (false);
						OKManager.ShowLeaderboards ();
			analytics.ChangeTrackingEVar(7, "Leaderboard");
			analytics.TrackCustomAppState("Leaderboard");

				} else {
						Debug.Log ("User is NOT logged in!");

						LeaderboardSignIn.SetActive (true);

				}
		}
		#endregion
}
