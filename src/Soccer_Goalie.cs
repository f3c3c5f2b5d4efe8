using UnityEngine;

public class Soccer_Goalie : Soccer_Character {

	#region Variables
	//Half the width of the goal; a ball further out than this misses
	public float GoalBoundaries = 2.5f;
	#endregion

	#region Goalkeeper Methods
	//Dives to the ball to catch it when the shot is blocked, else the wrong way. Either way the dive
	//lasts as long as the ball's flight, which the power decides as in SoccerBall.
	public void MoveGoalkeeper(float power, float ballX, bool blocked) {
		float flightTime = power * (SoccerBall.MinBallTime - SoccerBall.MaxBallTime) + SoccerBall.MaxBallTime;

		if (blocked) {
			StartCoroutine(MoveTo(ballX, flightTime, AudioManager.SoundFX.SOCCER_CATCH));
		} else {
			StartCoroutine(MoveTo((ballX < 0f) ? GoalBoundaries : -GoalBoundaries, flightTime, null));
		}
	}
	#endregion
}
