using UnityEngine;

public class Soccer_Scoring : MonoBehaviour {

	#region Variables
	[SerializeField] private UILabel ScoreLabel;
	private int pointsPerGoal = 100;

	[HideInInspector] public int Score = 0;
	#endregion

	#region Scoring Methods
	//Each goal of a streak is worth more: the third in a row adds 300
	public void Scored(int streak) {
		Score += pointsPerGoal * streak;
		ShowScore();
	}

	//A miss adds nothing; the game manager resets the streak
	public void Missed() {
		ShowScore();
	}

	public void Reset() {
		Score = 0;
		ShowScore();
	}

	private void ShowScore() {
		ScoreLabel.text = Score.ToString();
	}
	#endregion
}
