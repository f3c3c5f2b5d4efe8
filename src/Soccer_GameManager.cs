using UnityEngine;
using System.Collections;

public class Soccer_GameManager : MonoBehaviour {
	//This class handles all of the classes involved. This is the main script
	//for the entire soccer game.





	[SerializeField] private AudioManager sc_AudioManager;
	[SerializeField] private SoccerBall soccerBall;
	[SerializeField] private Soccer_PowerUpBar powerUpBar;
	[SerializeField] private Soccer_Goalie goalie;
	[SerializeField] private Soccer_Player player;
	[SerializeField] private Soccer_Scoring scoring;
	[SerializeField] private Soccer_EndGame endGame;

	#region Achievements
	SessionM_Achievements achievement;
	#endregion

	[SerializeField] private GameObject HelpMenu;
	/// <summary>
	/// This starts true, so every tap is ignored until HideHelpMenu runs.
	/// </summary>
	private bool isHelpDisplayed = true;
	[SerializeField] private UISprite[] SoccerBallSprites;
	private string sb_ball_empty = "soccergame_ball_empty";
	private string sb_ball_scored = "soccergame_ball";
	private string sb_ball_missed = "soccergame_ball_miss";

	//Percents
	private float percent_start = 0.4f;
	private float percent_inc = 0.1f;
	private float percent_current;
	public bool BlockedShot = false;
	
	//Time
	private float delayBeforeShot = 0.1f;
	private float delayBeforeNewRound = 1f;

	//Tracking
	private int shotsConsecutive = 0;//The current shot streak
	private int numberOfRounds = 10;
	private int currentRound = 1;
	private int shotsMade = 0;

	//Boundaries
	private float boundary;

	//Pointers
	AnalyticsHelper analytics; 
	
	private void Awake () {
		//Setting up the audio for the soccer player and the goalie
		player.Setup (sc_AudioManager);
		// Setup runs in Awake so the player and the goalie hold the audio manager before any Start
		// runs.
		goalie.Setup (sc_AudioManager);
	}

	private void Start () {
		achievement = GameObject.Find("SessionM").GetComponent<SessionM_Achievements>();
		// The daily-play achievement is sent at every game start and again on every replay.
		achievement.Soccer_Achievement(SessionM_Achievements.Achievement_Soccer.soccerPlayDaily);

		//Setting up the percents
		percent_current = percent_start;

		//Setting up the boundaries
		boundary = goalie.GoalBoundaries;

		//Displaying the help function
		HelpMenu.SetActive (true);

		//Pointers
		analytics = GameObject.Find ("Analytics").GetComponent<AnalyticsHelper> ();

		//Analytics
		analytics.ChangeTrackingEVar (6, "N/A");

	}
	
	#region Main Game Methods
	//This method is called when the player taps the screen.
	public void ScreenTouched() {
		if (isHelpDisplayed) {
			return;
		}

		// The first tap stops the ball and starts the power bar, and the second tap shoots. After
		// that, SelectedPower stays true, so later taps match neither branch.
		if (!soccerBall.SelectedPosition) {
			//Forces the soccer ball to stop being draggable on the screen
			soccerBall.SelectedPosition = true;

			//Starts the UpDown in the power bar
			powerUpBar.StartPowerFill ();

		} else if (soccerBall.SelectedPosition && !powerUpBar.SelectedPower) {
			//Starts the shoot ball methods
			StartCoroutine(ShootBall (delayBeforeShot));
		}
	}

	public void QuitGame() {
		// The name must match a scene in the build settings.
		Application.LoadLevel ("Main Menu");
	}

	//This method resets the following variables for a new game to be played.
	#region Games methods
	public void ReplayGame() {
		achievement.Soccer_Achievement(SessionM_Achievements.Achievement_Soccer.soccerPlayDaily);

		//Slides over the new menu and reset the elements
		StartCoroutine(Replay());

		//Analytics:
		analytics.ChangeTrackingEVar (7, "Soccer_Game_Play");
		analytics.TrackCustomAppState("Soccer_Game_Play");
		analytics.ChangeTrackingEVar (6, "N/A");
		analytics.TrackCustomEvent ("event4");
		analytics.TrackProductString ("event4;Soccer");
	}

	//This method hides all of the help menu buttons so that the game may be played
	public void HideHelpMenu() {
		isHelpDisplayed = false;
		HelpMenu.SetActive (false);
	}
	#endregion
	#endregion

	#region Game Control Co-Routines
	//Waits for all the other menus to transition before results in the game being reset.
	private IEnumerator Replay(){
		//Waiting for the menus to transition to their start position
		yield return StartCoroutine (endGame.NewGame ());
		
		//Resetting the entire game now that the menus have transitioned
		ResetGame ();
	}

	//This method is the main control throughout the Soccer game. It will control the ball,
	//the player, and the goalie throughout the entire method.
	private IEnumerator ShootBall(float time){
		//Shooting the ball
		player.ShootBall (soccerBall.CurrentPos.x, time);

		//Ensures that the upDown wont flip before the ball is shot.
		powerUpBar.SelectedPower = true;

		//Determining if the ball will be blocked
		DetermineIfBlocked (powerUpBar.Power);

		//Waiting for the ball to leave the player before sending the goalkeeper to block it
		yield return new WaitForSeconds (time);

		//Sending the goalie to block the shot
		goalie.MoveGoalkeeper (powerUpBar.Power, soccerBall.CurrentPos.x, BlockedShot);

		//Shooting the ball
		soccerBall.ShootBall(powerUpBar.Power, BlockedShot);

		//Ending the match
		EndRound (soccerBall.CurrentPos.x);

		//Waiting for new round
		yield return new WaitForSeconds (delayBeforeNewRound);
		NewRound ();
	}
	
	#endregion

	#region Soccer Game Mechanics Methods
	
	//This method determines if the ball was blocked or not
	private void DetermineIfBlocked(float power){
		//Getting the values
		float percent = percent_current - (power/10f);
		
		//Creating the variable to chose if it was blocked or not
		float random = Random.Range(0f, 1f);

		// This only ever sets the flag. ResetRound is what clears it.
		if (random < percent) {
			BlockedShot = true;
		}
	}

	//This method ends the soccer match based on the position of the ball and if it was blocked
	private void EndRound (float ballPos) {
		//The player did score and the ball made it into the goal
		bool scored = didPlayerScore(ballPos);
		
		if (scored) {
			//Adding a checkmark to the result icons
			SoccerBallSprites[currentRound - 1].spriteName = sb_ball_scored;

			//The player scored
			shotsMade++;
			shotsConsecutive++;
			scoring.Scored (shotsConsecutive);
			sc_AudioManager.PlaySoundFX(AudioManager.SoundFX.SOCCER_CHEER);
		} else {
			//Adding a Cross icon to the result icons
			SoccerBallSprites[currentRound - 1].spriteName = sb_ball_missed;

			//The player didn't score
			scoring.Missed ();
			shotsConsecutive = 0;
			sc_AudioManager.PlaySoundFX(AudioManager.SoundFX.SOCCER_AWW);
		}

	}
	
	//This method tells the player if they scored or not
	private bool didPlayerScore(float ballPos){
		//Did the x value fall in the boundaries?
		if (Mathf.Abs (ballPos) < boundary) {
			//Is the shot blocked?
			if (BlockedShot) {
				return false;
			} else {
				return true;
			}
		} else {
			return false;
		}
	}
	
	#region Round Methods
	//This method handles the reseting or ending of the game!
	private void NewRound () {
		// The last round does no reset. The ball and bar stay as they are until ReplayGame.
		if (currentRound < numberOfRounds) {
			//Incrementing
			currentRound++;

			//Increase the bounadaries of how often the goalie will stop the shot
			percent_current = percent_start * ( (percent_inc) * shotsConsecutive ) + percent_start;
			
			//Resetting the game
			ResetRound ();
		} else {

			sc_AudioManager.PlaySoundFX(AudioManager.SoundFX.SOCCER_CHEER_FINAL);


			//Displaying the end game results menu
			endGame.EndGame (scoring.Score, shotsMade, numberOfRounds);
		}
	}

	//This method will reset the game so that a new round can be played.
	private void ResetRound () {
		BlockedShot = false;
		// The streak is passed on so the ball slides faster as it grows.
		soccerBall.Reset (shotsConsecutive);
		powerUpBar.Reset ();
		goalie.Reset ();
		player.Reset ();
	}
	
	//This method will reset the entire game.
	private void ResetGame () {
		//Resetting the percentage
		percent_current = percent_start;

		//Resetting the Round
		currentRound = 1;

		//Resetting the shot values
		shotsConsecutive = 0;
		shotsMade = 0;

		//Setting the UI labels to 0
		scoring.Reset ();

		//Reseting the soccer ball icons
		foreach (UISprite SoccerBallIcon in SoccerBallSprites) {
			SoccerBallIcon.spriteName = sb_ball_empty;
		}
		
		//Resetting the round
		ResetRound ();
	}
	#endregion
	#endregion
	
	private void OnApplicationQuit() {
		//Resetting the sound volume
		PlayerPrefs.SetInt("app_music_volume", 0);
		PlayerPrefs.SetInt("app_soundfx_volume", 0);
		PlayerPrefs.Save();
	}
}
