using UnityEngine;
using System.Collections;

public class Soccer_EndGame : MonoBehaviour {

	#region Achievements
	SessionM_Achievements achievement;
	#endregion

	[SerializeField] private UILabel PlayersScore;
	[SerializeField] private UILabel PlayersShots;
	[SerializeField] private UILabel PlayersCoins;
	[SerializeField] private Transform Scoreboard;
	[SerializeField] private Soccer_Leaderboard Leaderboard;
	private Transform mTransform;
	private float menuTransitionTime = 2f;
	private float coinDivisor = 100f;

	/// <summary>
	/// The panel starts 750 units above its shown position and slides down to zero.
	/// </summary>
	private Vector3 StartPos = new Vector3 (0, 750f, 0);
	private Vector3 EndPos = Vector3.zero;

	private Vector3 ScoreboardStartPos = new Vector3 (-140f, -120f, 0);
	private Vector3 ScoreboardEndPos = new Vector3 (250f, -120f, 0);

	private bool menuTransitioning = false;

	//Pointers
	AnalyticsHelper analytics;

	private void Start () {
		//Getting the achievements object
		achievement = GameObject.Find("SessionM").GetComponent<SessionM_Achievements>();

		mTransform = transform;
		mTransform.localPosition = StartPos;
		Scoreboard.localPosition = ScoreboardStartPos;

		//Pointers
		analytics = GameObject.Find ("Analytics").GetComponent<AnalyticsHelper> ();

	}
	#region Main End Game Methods
	/// <summary>
	/// The slide and the count-up run together. Both use menuTransitionTime, so they finish
	/// together.
	/// </summary>
	public void EndGame(int playersScore, int shotsMade, int numberOfRounds){
		//Transitioning out of the game
		StartCoroutine (MenuTransitions (StartPos, EndPos, ScoreboardStartPos, 
		                                 ScoreboardEndPos));

		//Player Stats
		StartCoroutine (EndGameStats (playersScore, shotsMade, numberOfRounds));

		//Analytics
		analytics.ChangeTrackingEVar (7, "Soccer_Certificate_Screen");
		analytics.TrackCustomAppState("Soccer_Certificate_Screen");
		analytics.TrackCustomEvent ("event5");
		analytics.TrackProductString ("event5;Soccer");
	}

	public IEnumerator NewGame() {
		//Waiting for all the menus to transition
		yield return StartCoroutine (MenuTransitions (EndPos, StartPos, ScoreboardEndPos, 
		                                              ScoreboardStartPos));
	}
	#endregion

	#region Menu Transition Method
	private IEnumerator MenuTransitions(Vector3 _from, Vector3 _to, Vector3 _from2, Vector3 _to2){
		//Forces this co-routine to wait until the other menus have fully transitioned.
		while (menuTransitioning) {
			yield return null;
		}

		// The flag is set before the loop starts, so a waiting call cannot start in the same
		// frame.
		menuTransitioning = true;//Forces all other menu transitions to wait
		float time = 0f;
		
		while (time < 1f){
			time += Time.deltaTime/menuTransitionTime;
			mTransform.localPosition = Vector3.Lerp(_from, _to, time);
			Scoreboard.localPosition = Vector3.Lerp(_from2, _to2, time);
			yield return null;
		}

		menuTransitioning = false;//Allows other menus to transition
	}
	#endregion

	#region End Game Stats
	//This method determines the amount of coins that the player earned for playing 
	//this game
	private IEnumerator EndGameStats (int playersScore, int shotsMade, int numberOfRounds) {
		//Setting all of the player's stats to 0 at the beginning of the method
		PlayersScore.text = "0";
		PlayersShots.text = "0/10";
		PlayersCoins.text = "0";

		//Determining the number of coins
		int coinsEarned = DetermineCoins (playersScore);
		
		//Setting the leaderboard's current score
		Leaderboard.CurrentScore = playersScore;

		//Determining achievements
		DetermineAchievements (playersScore, shotsMade, coinsEarned);

		//Counting up through a co-routine so that it doesn't load the engine
		float time = 0;

		while (time < 1) {
			time += Time.deltaTime/menuTransitionTime;

			// Lerp clamps time, so the last frame shows the exact totals. CeilToInt shows 1 as
			// soon as the count starts rising.
			float score = Mathf.Lerp(0, playersScore, time);
			float shots = Mathf.Lerp (0, shotsMade, time);
			float coins = Mathf.Lerp (0, coinsEarned, time);

			PlayersScore.text = Mathf.CeilToInt(score).ToString();
			PlayersShots.text = Mathf.CeilToInt(shots).ToString() + "/" + numberOfRounds.ToString();
			PlayersCoins.text = Mathf.CeilToInt(coins).ToString();
			yield return null;
		}

		//Storing the player's stats
		int current = PlayerPrefs.GetInt("users_coin_current", 0);
		int total = PlayerPrefs.GetInt ("users_coin_total", 0);

		PlayerPrefs.SetInt("users_coin_current", current + coinsEarned);
		PlayerPrefs.SetInt ("users_coin_total", total + coinsEarned);

		//Updating the stats on the server
		ServerRequest server = GameObject.FindGameObjectWithTag("ServerController").GetComponent<ServerRequest>();
		// Save runs once Update_Stats reaches its first yield, not after the server call
		// completes.
		StartCoroutine(server.Update_Stats());

		PlayerPrefs.Save();
	}

	//Determines how many coins the player earned for their score
	private int DetermineCoins(int playersScore){
		if (playersScore < 0) {
			playersScore = 0;
		}

		// Coins round up from score / 100. 250 gives 3, 1 gives 1, 1000 gives 10, and a negative
		// score gives 0.
		int coins = Mathf.CeilToInt(playersScore/coinDivisor);
		return coins;
	}

	//Determines which acheivements the player earned
	private void DetermineAchievements(int playersScore, int shotsMade, int coinsEarned){
		//Checking the score
		if (playersScore >= 1000) {
			achievement.Soccer_Achievement(SessionM_Achievements.Achievement_Soccer.soccer_score_1000);
		} else if (playersScore >= 250) {
			achievement.Soccer_Achievement(SessionM_Achievements.Achievement_Soccer.soccer_score_250);
		}
	}
	#endregion
}
