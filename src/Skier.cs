/*
 * Drives the skier's visuals. At start it picks boot and ski tints and a suit from stored upgrade
 * levels, then plays matching clips on those three animators together. PlayAnimation also starts a
 * coroutine that tilts the child sprite, and its flag blocks any new animation until the current
 * clip's length has passed. Trigger contacts end the game at the finish line or report obstacle
 * and power-up types to the parent SkierController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Skier : MonoBehaviour {
	
	private GameTimer sc_GameTimer;
	private GameController sc_GameController;
	
	[SerializeField] private tk2dSpriteAnimator Boots;
	[SerializeField] private tk2dSpriteAnimator Skis;
	private List<tk2dSpriteAnimator> animators = new List<tk2dSpriteAnimator>();
	
	public List<Color> BootMaterialColor = new List<Color>();
	public List<Color> SkiMaterialColor = new List<Color>();
	
	public List<tk2dSpriteAnimator> Suits = new List<tk2dSpriteAnimator>();

	private SkierController sc_SkierController;
	private Transform spriteTransform;
	private bool isAnimationPlaying;
	private AnimationPlay lastAnimation;
	private Transform mTransform;
	
	public enum AnimationPlay
	{
		Jump,
		Land,
		Crouch,
		Crash_Backwards,
		Crash_Forward
	}
	
	// Use this for initialization
	void Start ()
	{
		sc_GameTimer = GameObject.Find("Time").GetComponent<GameTimer>();
		mTransform = transform;
		// Gets the GameController through the parent SkierController, so this object must be
		// parented to one.
		sc_SkierController = mTransform.parent.GetComponent<SkierController>();
		sc_GameController = sc_SkierController.sc_GameController;
		spriteTransform = mTransform.GetChild (0);
		lastAnimation = AnimationPlay.Land;
		Set_Animators();
	}
	
	void Set_Animators(){
		
		foreach(tk2dSpriteAnimator animator in Suits){
		animator.gameObject.SetActive(false);	
		}
		
		// Each stored level is used directly as a list index, so it must lie within that list's
		// range. A missing key gives 0, the first entry.
		Color boot = BootMaterialColor[GetPlayerModifier("BootsLevel")];
		Color ski = SkiMaterialColor[GetPlayerModifier("SkisLevel")];
		tk2dSpriteAnimator suit = Suits[GetPlayerModifier("SuitLevel")];
		
		suit.gameObject.SetActive(true);
		Boots.GetComponent<tk2dSprite>().color = boot;
		Skis.GetComponent<tk2dSprite>().color = ski;
		
		// Boots goes first, so animators[0] is the clip whose length times every animation and
		// tilt below.
		animators.Add (Boots);
		animators.Add (Skis);
		animators.Add(suit);
	}
	
	int GetPlayerModifier(string modifier){
		if(PlayerPrefs.HasKey(modifier)) return PlayerPrefs.GetInt(modifier);
		return 0;
	}

	void OnTriggerEnter (Collider hit)
	{
		if (hit.transform.tag == "FinishLine") {
			sc_GameTimer.EndGame ();
		}

		if (hit.transform.GetComponent<ObjectToHit> ()) {
			if(hit.transform.GetComponent<Obstacle>())
				sc_SkierController.Player_HitObject(hit.transform.GetComponent<Obstacle>().obstacleType);
			if(hit.transform.GetComponent<PowerUp>())
				sc_SkierController.Player_HitObject(hit.transform.GetComponent<PowerUp>().powerUpType);
		}
	}
	
	public IEnumerator PlayAnimation(AnimationPlay animationToPlay)
	{
		// A call made while another animation runs is dropped, not queued.
		if(isAnimationPlaying) yield break;
		
		isAnimationPlaying = true;
		switch(animationToPlay)
		{
			case AnimationPlay.Crash_Backwards:
				foreach(var anim in animators)
					anim.Play("crashBackwards");
				StartCoroutine(Land());
				break;
			case AnimationPlay.Crash_Forward:
			foreach(var anim in animators)
				anim.Play("crashForward");
				StartCoroutine(Land ());
				break;
			case AnimationPlay.Crouch:
			foreach(var anim in animators)
				anim.Play("crouch");
				StartCoroutine(Land ());
				break;
			case AnimationPlay.Jump:
			foreach(var anim in animators)
				anim.Play("jump");
				StartCoroutine(Jump ());
				break;
			case AnimationPlay.Land:
			// Land plays only straight after a Jump. Otherwise the flag is cleared at once so the
			// next call is not blocked.
			if(lastAnimation != AnimationPlay.Jump){
				isAnimationPlaying = false;
				yield break;
			}
			foreach(var anim in animators)
				anim.Play("land");
				StartCoroutine(Land ());
				break;
		}
		lastAnimation = animationToPlay;
		yield return new WaitForSeconds(animators[0].ClipTimeSeconds);
		isAnimationPlaying = false;
	}
	
	IEnumerator Jump ()
	{
		float time = 0;
		while (time<1) {
			// Advances by game-time delta over the clip length, so the tilt from 30 degrees back
			// to level lasts one clip. For example, a 0.5 s clip with 0.02 s steps takes 25
			// frames.
			time += GameTimer.Game_deltaTime / animators[0].ClipTimeSeconds;
			spriteTransform.localRotation = Quaternion.Slerp (Quaternion.Euler (0, 0, 30), Quaternion.identity, time);
			yield return null;
		}
	}
	
	IEnumerator Land(){
		// Skips the tilt when the sprite already sits at 30 degrees.
		if(spriteTransform.localRotation.eulerAngles.z == 30) yield break;
		float time = 0;
		while (time<1) {
			time += GameTimer.Game_deltaTime / animators[0].ClipTimeSeconds;
			spriteTransform.localRotation = Quaternion.Slerp (Quaternion.identity, Quaternion.Euler (0, 0, 30), time);
			yield return null;
		}
	}
	
	public void Pause(){
		// Before any clip has played there is nothing to pause, so this returns.
		if(animators[0].CurrentClip == null) return;
		
		foreach(var a in animators)
			a.Pause();
	}
	
	public void UnPause(){
		if(animators[0].CurrentClip == null) return;
		
		foreach(var a in animators)
			a.Paused = false;
	}
}
