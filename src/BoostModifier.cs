using UnityEngine;
using System.Collections;

/// <summary>
/// The boost effect behind the skier: shown while a boost lasts, moved to its jump place on
/// take-off and back to its land place on landing. SkierController runs these as coroutines.
/// </summary>
public class BoostModifier : MonoBehaviour
{
	public Vector3 JumpPosition;
	public Vector3 LandPosition;

	private float moveTime = 0.25f;

	public IEnumerator ActivateBoost ()
	{
		transform.localPosition = LandPosition;
		gameObject.SetActive(true);
		yield break;
	}

	public IEnumerator DeactivateBoost ()
	{
		gameObject.SetActive(false);
		yield break;
	}

	public IEnumerator MoveBoostFX_to_Jump ()
	{
		return MoveBoostFX(JumpPosition);
	}

	public IEnumerator MoveBoostFX_to_Land ()
	{
		return MoveBoostFX(LandPosition);
	}

	private IEnumerator MoveBoostFX (Vector3 target)
	{
		Vector3 from = transform.localPosition;
		float time = 0f;

		while (time < 1f)
		{
			// Game time, so the move holds while the game is paused.
			time += GameTimer.Game_deltaTime / moveTime;
			transform.localPosition = Vector3.Lerp(from, target, time);
			yield return null;
		}
	}
}
