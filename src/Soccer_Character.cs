using UnityEngine;
using System.Collections;

/// <summary>
/// The soccer player and the goalie: set up with the audio manager, moved along x over a time, and
/// put back where they started for each new round.
/// </summary>
public abstract class Soccer_Character : MonoBehaviour {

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

	//Moves along x to the given place in the given time, then plays the sound if there is one
	protected IEnumerator MoveTo(float x, float moveTime, AudioManager.SoundFX? soundAtEnd) {
		Vector3 from = transform.position;
		Vector3 to = new Vector3(x, from.y, from.z);
		float time = 0f;

		while (time < 1f) {
			time += Time.deltaTime / moveTime;
			transform.position = Vector3.Lerp(from, to, time);
			yield return null;
		}

		if (soundAtEnd.HasValue) {
			sc_AudioManager.PlaySoundFX(soundAtEnd.Value);
		}
	}

	#region Reset Methods
	public void Reset() {
		transform.position = startPos;
	}
	#endregion
}
