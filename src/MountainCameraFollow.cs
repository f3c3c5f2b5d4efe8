/*
 * Sets this object's rigidbody x velocity every frame to 15% of the skier's current speed, so it
 * moves along x more slowly than the skier.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class MountainCameraFollow : MonoBehaviour 
{
	
	public GameController 	sc_GameController;
	
	private SkierController Player;
	private Rigidbody 		mRigidbody;

	private float 			velocityChange;
	private float 			camera_drag = .15f;
	
	void Start ()
	{
		Player 			= GameObject.FindGameObjectWithTag("Player").GetComponent<SkierController>();
		velocityChange 	= Player.CurrentSpeed;

		mRigidbody 	= rigidbody;
	}
	
	void Update ()
	{
		CameraLagUpdate();
	}

	private void CameraLagUpdate ()
	{
		velocityChange 	= Player.CurrentSpeed;
		// With camera_drag 0.15, a skier speed of 20 gives an x velocity of 3, and y and z stay 0.
		mRigidbody.velocity = new Vector3(velocityChange, 0f, 0f) * camera_drag;
	}
}
