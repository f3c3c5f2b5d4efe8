using UnityEngine;
using System.Collections;

public class Soccer_Goalie : MonoBehaviour {

	#region Variables
	//Half the width of the goal; a ball further out than this misses
	public float GoalBoundaries = 2.5f;

	private AudioManager sc_AudioManager;
	private Vector3 startPos;
	#endregion

	private void Start () {
		startPos = transform.position;
	}

	//Called by the game manager in its Awake, before any Start runs
	public void Setup(AudioManager audioManager) {
		sc_AudioManager = audioManager;
	}

	#region Goalkeeper Methods
	//Dives to the ball to catch it when the shot is blocked, else the wrong way. Either way the dive
	//lasts as long as the ball's flight, which the power decides as in SoccerBall.
	public void MoveGoalkeeper(float power, float ballX, bool blocked) {
		float flightTime = power * (SoccerBall.MinBallTime - SoccerBall.MaxBallTime) + SoccerBall.MaxBallTime;
		float diveX = ballX;

		if (!blocked) {
			diveX = (ballX < 0f) ? GoalBoundaries : -GoalBoundaries;
		}

		StartCoroutine(Dive(diveX, flightTime, blocked));
	}

	private IEnumerator Dive(float diveX, float flightTime, bool blocked) {
		Vector3 from = transform.position;
		Vector3 to = new Vector3(diveX, from.y, from.z);
		float time = 0f;

		while (time < 1f) {
			time += Time.deltaTime / flightTime;
			transform.position = Vector3.Lerp(from, to, time);
			yield return null;
		}

		if (blocked) {
			sc_AudioManager.PlaySoundFX(AudioManager.SoundFX.SOCCER_CATCH);
		}
	}
	#endregion

	#region Reset Methods
	public void Reset() {
		transform.position = startPos;
	}
	#endregion
}
