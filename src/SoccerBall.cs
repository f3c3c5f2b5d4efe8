using UnityEngine;
using System.Collections;

public class SoccerBall : MonoBehaviour {

	#region Constants
	public const float MaxBallTime = 0.5f;
	public const float MinBallTime = 0.1f;
	#endregion

	#region Variables
	private float BallEndPos = 1f;
	private float defaultSlideTime = 2.5f;
	private float slideTimeIncrement = 0.35f;
	private float shrinkSize = 0.5f;

	private Transform mTransform;
	private Transform mShadow;
	private Material shadowMat;
	private Vector3 startPos, endPos;
	public Vector3 CurrentPos;
	private float currentSlideTime;
	private Vector3 oldScale;
	private Color Color_Transparent = new Color (1f, 1f, 1f, 0f);

	public bool SelectedPosition = false;


	#endregion

	private void Start () {
		//Retrieving the transform
		mTransform = transform;
		mShadow = mTransform.GetChild(0);
		shadowMat = mShadow.renderer.material;
		oldScale = mTransform.localScale;

		//Setting the start and end positions
		startPos = mTransform.position;
		endPos = startPos;
		// The end point mirrors the start across x = 0, so the slide is symmetric about the
		// centre.
		endPos.x = -startPos.x;

		CurrentPos = startPos;

		currentSlideTime = defaultSlideTime;


		StartCoroutine(SlideBall(startPos, endPos));
	}

	#region Slide Methods
	//This method will slide the soccer ball to the player's desired launch point in one direction
	private IEnumerator SlideBall (Vector3 _from, Vector3 _to){
		float time = 0f;

		// Each pass chains a new reversed pass, so the ball moves back and forth until
		// SelectedPosition stops it. SmoothStep clamps time, so the last frame lands exactly on
		// the target.
		while (time < 1f){
			if (SelectedPosition) {
				yield break;
			}
			//Determining the time variation and creating a smoother looking movement
			time += Time.deltaTime / currentSlideTime;
			CurrentPos.x = Mathf.SmoothStep(_from.x, _to.x, time);
			mTransform.position = CurrentPos;
			
			//Moving on to the next frame before looping
			yield return null;
		}
		//Sliding the ballk in the opposite way
		StartCoroutine(SlideBall(_to, _from));
	}
	#endregion

	#region Shoot Methods
	//This method sets the ball into motion.
	public void ShootBall(float currentPower, bool shotBlocked){
		StartCoroutine(Shoot(currentPower, shotBlocked));
	}
	
	//This method will determine where the ball will land and how long it will take on the screen.
	private IEnumerator Shoot(float currentPower, bool shotBlocked) {
		
		float ballEnd = BallEndPos;
		if (shotBlocked) {
			// A blocked shot stops short: y 0.75 instead of 1, and z 10.5 instead of 12.
			ballEnd = 0.75f;
		}

		//Setting the positions:
		//If the current power is at its maximum, the shot is 0.1s. If it is 0, the shot is 0.5s
		float powerRange = 1f;
		float timeRange = MinBallTime - MaxBallTime;
		// finalTime = power × -0.4 + 0.5. Power 1 gives 0.1 s, 0.5 gives 0.3 s and 0 gives 0.5 s.
		float finalTime = (currentPower * timeRange / powerRange) + MaxBallTime;
		Vector3 storedPos = CurrentPos;
		// Only y and z change during the shot, so CurrentPos.x keeps the launch x.
		Vector3 newPos = CurrentPos;
		newPos.y = ballEnd;
		Vector3 newScale = mTransform.localScale * shrinkSize;
		
		//Setting the time element to 0 and beginning the loop
		float time = 0;
		
		while (time < 1f) {
			//Determining the time variation
			time += Time.deltaTime / finalTime;

			//Moving the ball
			CurrentPos = Vector3.Lerp(storedPos, newPos, time);

			if (shotBlocked) {
				CurrentPos.z = Mathf.Lerp(storedPos.z, 10.5f, time);
			} else {
				CurrentPos.z = Mathf.Lerp(storedPos.z, 12f, time);
			}

			//Changing the size
			mTransform.localScale = Vector3.Lerp(oldScale, newScale, time);
			
			//Changing the position of the ball to the new position
			mTransform.position = CurrentPos;

			//Changes the shadow of the ball
			shadowMat.color = Color.Lerp(Color.white, Color_Transparent, time);
			
			//Moving on to the next frame before looping
			yield return null;
		}
	}
	#endregion

	#region Reset Methods
	//This method resets the ball back to its original position.
	public void Reset(int shotsConsecutive){
		// The slide loop exits while SelectedPosition is true, so it must be cleared before the
		// new slide starts.
		SelectedPosition = false;//Resetting the stopping of the CR
		StopCoroutine("SlideBall");
		mTransform.position = startPos;
		CurrentPos = startPos;
		mTransform.localScale = oldScale;
		shadowMat.color = Color.white;

		//Determines the value of speed of the ball
		currentSlideTime = defaultSlideTime - (shotsConsecutive * slideTimeIncrement);
		if (currentSlideTime <= MaxBallTime) {
			currentSlideTime = MaxBallTime;
		}
		
		StartCoroutine(SlideBall(startPos, endPos));
	}
	#endregion
}
