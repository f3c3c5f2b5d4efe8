using UnityEngine;
using System.Collections;

public class Soccer_Player : MonoBehaviour {

	#region Variables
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

	#region Shoot Methods
	//Runs up to the ball in the given time and kicks it
	public void ShootBall(float ballX, float time) {
		StartCoroutine(RunToBall(ballX, time));
	}

	private IEnumerator RunToBall(float ballX, float runTime) {
		Vector3 from = transform.position;
		Vector3 to = new Vector3(ballX, from.y, from.z);
		float time = 0f;

		while (time < 1f) {
			time += Time.deltaTime / runTime;
			transform.position = Vector3.Lerp(from, to, time);
			yield return null;
		}

		sc_AudioManager.PlaySoundFX(AudioManager.SoundFX.SOCCER_KICK);
	}
	#endregion

	#region Reset Methods
	public void Reset() {
		transform.position = startPos;
	}
	#endregion
}
