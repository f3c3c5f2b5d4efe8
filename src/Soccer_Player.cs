using UnityEngine;

public class Soccer_Player : Soccer_Character {

	#region Shoot Methods
	//Runs up to the ball in the given time and kicks it
	public void ShootBall(float ballX, float time) {
		StartCoroutine(MoveTo(ballX, time, AudioManager.SoundFX.SOCCER_KICK));
	}
	#endregion
}
