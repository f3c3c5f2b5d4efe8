/*
 * Each physics step, checks whether this mountain has moved left of the manager's EndPoint. Once
 * it has, a coroutine fades the sprite to clear, takes the mountain out of the manager's list,
 * asks the manager for a replacement and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class Mountain : MonoBehaviour {

	public MountainManager manager;
	
	private Transform mTransform;
	private tk2dSprite sprite;
	private bool beingDestroyed;
	
	private float timeFade = 2;
	
	// Use this for initialization
	private void Start () {
		mTransform = transform;
		sprite = GetComponent<tk2dSprite>();
	}
	
	private void FixedUpdate() {
		CheckPositioning();
	}
	
	private void CheckPositioning() {
		// The flag stops later physics steps from starting a second fade while one is already
		// running.
		if(beingDestroyed) return;
		
		if(mTransform.position.x < manager.EndPoint) {
			StartCoroutine(DestroyMountain());
		}
	}
	
	private IEnumerator DestroyMountain() {
		beingDestroyed = true;
		
		Color c = sprite.color;
		
		float time = 0.0f;
		while(time < 1.0f) {
			// With timeFade 2, each frame adds deltaTime/2, so the fade takes about two seconds of
			// game time.
			time += GameTimer.Game_deltaTime / timeFade;
			
			sprite.color = Color.Lerp(c, Color.clear, time);
			
			yield return null;
		}
		
		manager.MountainList.Remove(mTransform.gameObject);
		manager.CreateMountain();

		Destroy(mTransform.gameObject);
		yield break;
	}
}
