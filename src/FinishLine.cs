/*
 * Plays the crowd-cheer sound effect once, when the player comes within 100 units of this object
 * along x, by checking each frame in a coroutine. Player and audio references are looked up by tag
 * and looked up again whenever either becomes null.
 */
using UnityEngine;
using System.Collections;

public class FinishLine : MonoBehaviour
{
	private AudioManager sc_AudioManager;
	
	private Transform Player;
	private float distanceToFinishLine = 100f;

	// Use this for initialization
	void Start ()
	{
		Init();
		StartCoroutine(CreateCheerSound());
	}

	private void Init()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		sc_AudioManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioManager>();
	}

	private IEnumerator CreateCheerSound()
	{
		// Polls once per frame. A negative distance (the player already past the line) also
		// satisfies the check, so the cheer still fires.
		while(true)
		{
			//If Player has been destroyed, must reacquire Player's reference.
			if(Player == null || sc_AudioManager == null) 
			{
				Init();
			}
			else
			{
				float distance = transform.position.x - Player.position.x;
				if(distance < distanceToFinishLine)
					break;
			}

			yield return null;
		}
		sc_AudioManager.PlaySoundFX(AudioManager.SoundFX.CROWD_CHEER_WIN);
		yield return null; 
	}
}
