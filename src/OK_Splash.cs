/*
 * Runs the splash-screen login prompt and records through OpenKitLogin whether that prompt is
 * finished. Start looks up analytics and re-registers the logging view handlers. ShowFacebookPage
 * shows the prompt panel only to signed-out players; SignIn opens the OpenKit login and, on
 * success, hides the panel and sets the flag. HideFacebookPage sets the flag without touching the
 * panel.
 */
using UnityEngine;
using OpenKit;

public class OK_Splash : MonoBehaviour {
	[SerializeField]
	private GameObject FacebookPage;

	/// <summary>
	/// Backing field for OpenKitLogin; becomes true after a successful login, an
	/// already-authenticated check, or HideFacebookPage, and nothing here sets it back to false.
	/// </summary>
	bool login;

		/// <summary>
		/// Public for code access but hidden from the inspector.
		/// </summary>
		[HideInInspector]
		public bool OpenKitLogin
		{
		get { return login; }
		set { login = value; }
		}

	// Analytics variables/methods below
	private AnalyticsHelper analytics;
		
		// Use this for initialization
		void Start () {
		analytics = GameObject.Find("Analytics").GetComponent<AnalyticsHelper>();
			Setup ();
		}
		
		private void Setup() {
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
		private void ShowLoginUI() {
				OKLog.Info("Showing login UI");
				
				// show the login dialog, and hide it when done
				OKManager.ShowLoginToOpenKitWithDismissCallback(() => {
						OKLog.Info("Finished showing OpenKit login window, in the callback");
				});
		}
		
		public void SignIn() {
			// event10 is tracked on every tap, before the dialog opens; event11 only when the
			// login succeeds.
			analytics.ChangeTrackingEVar(5, "Facebook");
			analytics.TrackCustomEvent("event10");
				OKManager.ShowLoginToOpenKitWithDismissCallback(() => {
						OKLog.Info ("Finished showing OpenKit login window, in the callback");

							if (OKManager.IsCurrentUserAuthenticated ()) {
										OpenKitLogin = true;
										FacebookPage.SetActive (false);

					analytics.TrackCustomEvent("event11");

							}
				});
		}
		
		/// <summary>
		/// Only sets the flag; the panel's visibility is left unchanged.
		/// </summary>
		public void HideFacebookPage() {
				OpenKitLogin = true;
		}
		
		public void ShowFacebookPage() {
		if (OKManager.IsCurrentUserAuthenticated ()) {
					Debug.Log ("User is already logged in!");
					FacebookPage.SetActive (false);
					OpenKitLogin = true;
				} else {
					Debug.Log ("User is NOT logged in!");
					FacebookPage.SetActive(true);
			}
		// Tracked on both branches, whether or not the panel is shown.
		analytics.TrackCustomAppState("Connect_with_Facebook");
		}

		/// <summary>
		/// Opens a fixed external page through Application.OpenURL.
		/// </summary>
		public void ViewContestDetails()
	{
		Application.OpenURL("http://www.contest-sponsor.example/contest/disclosure?cid=1000000000001");
	}
		#endregion
}
