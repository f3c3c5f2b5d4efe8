using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]

public class Cloud : MonoBehaviour {
	
	public CloudManager manager;							// GameObject that is handling the creation and velocity of the cloud
	public float BackBoundary;								// The furthest back point this game object can reach to, the game object destroy's itself once past this critical point
	
	private Transform mTransform;							// Caching variable for time sake
	private Rigidbody mRigidBody;							// Caching variable for time sake
	private tk2dSprite sprite;								// The sprite attached to this object, used for fading out the sprite rendering via scripting
	
	private bool beingDestroyed;							// If the cloud object is already being destroyed, let only one instance of the coroutine run
	private float slowdown;									// Smaller number, slower the clouds move
	
	private float timeFade = 2;

	// Use this for initialization
	private void Start () {
		mTransform = transform;
		mRigidBody = rigidbody;
		sprite = GetComponent<tk2dSprite>();
		
		BackBoundary = manager.BackBoundary;
		// The back line is pushed left by the sprite's full width minus 0.5, so the cloud is
		// almost fully past the manager's line before fading. For example, extents.x 1.5 lowers it
		// by 2.5.
		BackBoundary -= (sprite.GetBounds().extents.x * 2) - 0.5f;
		
		// SlowDown is -0.01 from the manager, so this gives -0.015 to -0.025. Times the player's
		// speed, each cloud drifts left at its own rate.
		slowdown = manager.SlowDown - RandomSpeedMod();
		mRigidBody.velocity = Vector3.right * manager.VelocityChange * slowdown;
	}
	
	private void FixedUpdate() {
		CheckPositioning();
		// Reapplied every physics step so the drift follows the player's current speed.
		mRigidBody.velocity = Vector3.right * manager.VelocityChange * slowdown;
	}
	
	private void CheckPositioning() {
		// Keeps the fade coroutine from being started more than once.
		if(beingDestroyed) return;
		
		if(mTransform.position.x < BackBoundary) {
			StartCoroutine(DestroyCloud());
		}
	}
	
	private float RandomSpeedMod() {
		return Random.Range(0.005f, 0.015f);
	}
	
	private IEnumerator DestroyCloud() {
		beingDestroyed = true;
		
		Color c = sprite.color;
		
		float time = 0.0f;
		while(time < 1.0f) {
			// time reaches 1 after timeFade (2) seconds of game time.
			time += GameTimer.Game_deltaTime / timeFade;
			
			sprite.color = Color.Lerp(c, Color.clear, time);
			
			yield return null;
		}
		
		// A replacement spawns at the same height before this one is destroyed, so each layer
		// keeps one cloud.
		manager.CreateCloud(mTransform.position.y, false);
		
		Destroy(mTransform.gameObject);
		yield break;
	}
}
