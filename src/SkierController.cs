/*
 * Moves the player's skier with physics on each fixed step, but only while the game is PLAYING or
 * FINISHING. Grounded steps handle landing, flip scoring, forward drive and jumps; airborne steps
 * rotate the skier and track rotation and air time. Gravity is applied manually from the gravity
 * field, which the glide power-up changes. isGrounded and PressedJump last only one step:
 * OnCollisionStay and outside input must set them again before each FixedUpdate. Tumble, boost,
 * glide and finish coroutines all write the shared speed or gravity fields, lerping from
 * storedSpeed or the scene gravity. Saved equipment levels scale jump height, speed and rotation
 * speed once, in Awake.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]
public class SkierController : MonoBehaviour
{
	public enum BootModifier
	{
		None,
		Bronze,
		Silver,
		Gold,
	}
	
	public enum SkiModifier
	{
		None,
		Bronze,
		Silver,
		Gold,
	}
	
	public enum SuitModifier
	{
		None,
		Bronze,
		Silver,
		Gold,
	}
	
	public GameController sc_GameController;
	public AudioManager sc_AudioManager;
	public Level_Manager sc_Level_Manager;

	private Skier sc_Skier;

	public ParticleSystem SnowTrail;
	public TrailRenderer AirTrail;
	public BoostModifier PlayerBoost;
	public GameObject SmallCrash;
	
	private Transform mTransform;
	private Transform skier;

	public BootModifier bootModifier;
	public SkiModifier skiModifier;
	public SuitModifier suitModifier;
	
	//For Testing Mods
	public bool TestModifiers = false;

	private RaycastHit landingRaycast;

	/// <summary>
	/// Seconds taken to slow from storedSpeed to zero once the finish is reached.
	/// </summary>
	private float finishTime = 3f;
	/// <summary>
	/// Total tumble length: three quarters slowing down (2.25 s) and one quarter recovering (0.75
	/// s).
	/// </summary>
	private float tumbleTime = 3f;
	/// <summary>
	/// Copied from Physics.gravity.y in Awake and applied by hand each step, because the
	/// rigidbody's own gravity is switched off.
	/// </summary>
	private float gravity;
	private float speed = 25f;
	/// <summary>
	/// Caps the per-step velocity correction on x and z so that speed changes do not snap
	/// instantly.
	/// </summary>
	private float maxVelocityChange = 25f;
	private float jumpHeight = 4f;
	private bool allowedToRotate = true;
	/// <summary>
	/// Seconds after takeoff during which holding jump does not rotate the skier, so the press that
	/// triggers the jump does not also start a spin.
	/// </summary>
	private float rotationTimer = 0.15f;
	private float rotationSpeed = 125f;
	
	/// <summary>
	/// jumpTimer must reach this before a jump fires, so at least one grounded step without a jump
	/// press is needed between jumps.
	/// </summary>
	private int antiBunnyHopFactor = 1;

	private Rigidbody mRigidbody;
	private Vector3 mVelocity;

	public bool isGrounded = false;
	[HideInInspector] public Vector3 mContactPoint;
	private bool hasFinished = false;
	
	private bool isTumbling = false;
	private float tumbleSpeed = 0f;
	/// <summary>
	/// Seconds of air time required before the landing effects fire, so short hops do not trigger
	/// them.
	/// </summary>
	private float antiLandFactor = 0.25f;
	
	private bool playerInvulnerable = false;
	private bool playerBoosting = false;
	private bool playerGlide = false;
	
	[HideInInspector] public float CurrentSpeed;

	/// <summary>
	/// Baseline speed after the ski bonus; tumble, boost and finish all lerp back to or from this
	/// value, not from the current speed.
	/// </summary>
	private float storedSpeed;

	public bool PressedJump = false;
	private int jumpTimer;

	private bool canLand = false;

	private float airTimer = 0f;
	
	private float currentRot = 0f;
	private float previousRot = 0f;
	private float rotCalc = 0f;
	private int flipCount = 0;
	/// <summary>
	/// Rotation counting uses the z Euler angle (0 to 360), accumulated in rotCalc; passing 350
	/// counts one flip.
	/// </summary>
	private float rotGuard = 180f; // If rotation is greater than this value, rotation when tumbling will check against environment.
	private float rotNotAwarded = 200f; // If rotation is greater than this value, rotation will not be added to Game_FlipCount.
	private bool playerFlipped = false;
	
	private Vector3 storedVelocity = Vector3.zero;
	private float airTrailTime;
	
	/// <summary>
	/// Setting this to true also cancels an active boost. Player_Boost is started by name, which is
	/// what lets StopCoroutine with the same string halt it.
	/// </summary>
	public bool isPlayerTumbling
	{
		get { return isTumbling; }
		set
		{
			isTumbling = value;
			if(isTumbling)
			{
				if(playerBoosting)
				{
					StopCoroutine("Player_Boost");
					StartCoroutine(PlayerBoost.DeactivateBoost());
					playerBoosting = false;
				}
			}
		}
	}
	
	public float ForwardSpeed
	{
		get
		{ 
			return speed; 
		}
		set 
		{ 
			speed = value; 
		}
	}
	
	public float JumpHeight
	{
		get 
		{ 
			return jumpHeight; 
		}
		set 
		{
			jumpHeight = value; 
		}
	}

	private void Awake()
	{
		gravity = Physics.gravity.y;
		mTransform = transform;
		// Requires a child named Skier; sc_Skier and the flicker sprites both come from it.
		skier = mTransform.FindChild("Skier");
		mRigidbody = gameObject.rigidbody;
		mRigidbody.useGravity = false;
		// Keeps movement in the XY plane, with rotation only about z, the axis that flips and
		// slope alignment use.
		mRigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		jumpTimer = antiBunnyHopFactor;
		mVelocity = Vector3.zero;

		// Modifiers run before storedSpeed is taken, so the baseline includes the ski bonus.
		Set_BootModifier();
		Set_SkiModifier();
		Set_SuitModifier();

		storedSpeed = speed;
		
		sc_Skier = skier.GetComponent<Skier>();
		
		// Both trails start invisible; FixedUpdate shows one of them depending on whether the
		// skier is grounded.
		SnowTrail.startColor = Color.clear;
		AirTrail.material.SetColor("_TintColor", Color.clear);
	}

	
	public void Pause()
	{
		SnowTrail.particleSystem.Pause();
		CurrentSpeed = 0f;
		// Velocity is saved before the body becomes kinematic so that UnPause can restore it.
		storedVelocity = mRigidbody.velocity;
		mRigidbody.isKinematic = true;
		airTrailTime = AirTrail.time;
		AirTrail.time = Mathf.Infinity; // Pausing TrailRenderer keeps the trail in-game.
		AirTrail.transform.parent.animation.enabled = false; // Pausing animation causes small movement during the pause state. This disables that issue.
		sc_AudioManager.PauseAudio();
		sc_Skier.Pause();
	}

	public void UnPause()
	{
		SnowTrail.particleSystem.Play();
		mRigidbody.isKinematic = false;
		mRigidbody.velocity = storedVelocity;
		AirTrail.time = airTrailTime;
		AirTrail.transform.parent.animation.enabled = true;
		sc_AudioManager.UnPauseAudio();
		sc_Skier.UnPause();
	}
	
	private void FixedUpdate()
	{
		if(sc_GameController.GameState != GameController.GameStatus.PLAYING 
		   && sc_GameController.GameState != GameController.GameStatus.FINISHING)
		{
			return;
		}

		if(isGrounded)
		{
			AirTrail.material.SetColor("_TintColor", Color.clear);
			if(!isTumbling) SnowTrail.startColor = Color.white;
			Player_SkiCheck();
			Player_Forward();
			Player_Jump();
		}
		else
		{
			SnowTrail.startColor = Color.clear;
			AirTrail.material.SetColor("_TintColor", Color.white);
			Player_Airborne();
		}
		
		// Multiplying by mass makes the acceleration equal gravity whatever the mass. For example,
		// -9.81 gives -9.81 m/s² for any body.
		mRigidbody.AddForce(new Vector3(0f, gravity * mRigidbody.mass, 0f));
		// Cleared every step; Unity calls OnCollisionStay after the physics step, so the next step
		// counts as grounded only if contact continued.
		isGrounded = false;
		PressedJump = false;
	}
	
	private void OnCollisionStay(Collision collision)
	{
		isGrounded = true;
		// The first contact point is where the tumble raycast starts and where the crash effect
		// spawns.
		mContactPoint = collision.contacts[0].point;
	}

	private void Player_SkiCheck()
	{
		// Touching ground while the skier's up axis points level or downward counts as a bad
		// landing and starts a tumble.
		if(mTransform.up.y <= 0 && !isTumbling)
		{
			Vector3 tempUp = mTransform.up;
			tempUp.y = -1;
			mTransform.up = Vector3.Slerp(mTransform.up, tempUp, Time.fixedDeltaTime);
			Player_HitGround();
		}

		// canLand becomes true only after antiLandFactor seconds of air time, so this block runs
		// once per real landing.
		if(canLand)
		{
			StartCoroutine(sc_Skier.PlayAnimation(Skier.AnimationPlay.Land));
			sc_AudioManager.PlaySoundFX(AudioManager.SoundFX.SKI_JUMP_LAND);
			sc_AudioManager.ChangeGameMusic(AudioManager.GameMusic.MAIN_MUSIC);
			Instantiate(SmallCrash, mContactPoint, Quaternion.identity);
			if(playerBoosting)
			{
				StartCoroutine(PlayerBoost.MoveBoostFX_to_Land());
			}
			canLand = false;
		}
		
		// Flips are scored on landing. Example: 700° of air rotation gives one flip at 350, then
		// another after the next 350; a leftover rotCalc of 250 (over 200) adds one more. Flips
		// are thrown away when the landing is a tumble.
		if(playerFlipped || rotCalc > rotNotAwarded)
		{
			if(rotCalc > rotNotAwarded) flipCount++;
			
			if(!isTumbling) sc_Level_Manager.Game_FlipCount += flipCount;
			flipCount = 0; // Reset flipCount
			playerFlipped = false;
		}
		
		// Reset rotation values.
		previousRot = 0f;
		rotCalc = 0f;
		// Stop calculating airtime, as player has landed.
		airTimer = 0;
	}
	
	private void Player_Forward()
	{
		Vector3 velocity = Vector3.zero;
		// The run direction follows whichever way the skier's local right axis points in world x,
		// so a skier flipped backwards still drives along its facing.
		if(mTransform.TransformDirection(Vector3.right).x < 0)
		{
			velocity = Vector3.left;
		}
		else
		{
			velocity = Vector3.right;
		}
		
		// Transforming into local space makes the target velocity follow the slope. Example:
		// facing (0.8, -0.6) times 25 gives (20, -15).
		velocity = mTransform.TransformDirection(velocity);
		velocity *= speed;
		
		// Store velocity for clamping.
		mVelocity = mRigidbody.velocity;
		
		Vector3 velocityChange = (velocity - mVelocity);
		velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
		velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
		// Only x is corrected; vertical motion is left to gravity and jumps. With a current x
		// velocity of 10, the step above adds 10 on x.
		velocityChange.y = 0;
		
		// Movement is handled by Forces.
		mRigidbody.AddForce(velocityChange, ForceMode.VelocityChange);
		
		// Used to show how fast the player is travelling.
		CurrentSpeed = mRigidbody.velocity.x;
	}
	
	private void Player_Jump()
	{
		if(isTumbling)
			return;
		
		if(hasFinished)
			return;
		
		if(!PressedJump)
		{
			// Counts grounded steps without a press; a press only jumps once this reaches
			// antiBunnyHopFactor.
			jumpTimer++;
		}
		else if(PressedJump && jumpTimer >= antiBunnyHopFactor)
		{
			sc_Level_Manager.Game_JumpCount++;
			StartCoroutine(sc_Skier.PlayAnimation(Skier.AnimationPlay.Jump));
			sc_AudioManager.PlaySoundFX(AudioManager.SoundFX.SKI_JUMP_TAKEOFF);
			sc_AudioManager.ChangeGameMusic(AudioManager.GameMusic.SKIER_AIRBORNE);
			if(playerBoosting)
			{
				StartCoroutine(PlayerBoost.MoveBoostFX_to_Jump());
			}

			// Launches at once with the speed that peaks at jumpHeight. Example: sqrt(2 × 4 ×
			// 9.81) ≈ 8.86.
			mRigidbody.AddForce(0f, CalculateJumpVerticalSpeed(), 0f, ForceMode.VelocityChange);
			jumpTimer = 0;
			// Blocks rotation briefly so the held press does not spin the skier straight after
			// takeoff.
			StartCoroutine(DelayRotation());
		}
	}

	private void Player_Airborne()
	{
		if(PressedJump && allowedToRotate)
		{
			// Holding jump in the air spins the skier about z at rotationSpeed degrees per second
			// (125 base, 200 with the gold suit).
			mTransform.Rotate((Vector3.forward * rotationSpeed) * Time.fixedDeltaTime);
		}
		else
		{
			// Otherwise the nose is eased toward the direction of travel; z is zeroed to stay in
			// the play plane.
			Vector3 correctRot = Vector3.Slerp(mTransform.right, mRigidbody.velocity.normalized, Time.fixedDeltaTime);
			correctRot.z = 0;
			mTransform.right = correctRot;
		}

		// Count player rotation whilst airborne.
		currentRot = mTransform.rotation.eulerAngles.z;
		// Only increases in angle count. A jump of 180° or more between samples, such as a slight
		// back tilt reading 350 just after previousRot resets to 0, is ignored rather than
		// counted.
		if(currentRot > previousRot)
		{
			var rotResult = currentRot - previousRot;
			if(rotResult < rotGuard) // Guard statement for Upside Down handling
			{
				rotCalc += rotResult;
				previousRot = currentRot;
				
				// After each counted flip both values restart from 0, so the wrap from 360 back to
				// a small angle is measured against 0.
				if(rotCalc > 350f)
				{
					playerFlipped = true;
					flipCount++;
					rotCalc = 0;
					previousRot = 0f;
				}
			}
		}
		
		//Airtime Calculations
		if(!canLand)
		{
			airTimer += Time.fixedDeltaTime;
		}
		if(airTimer >= antiLandFactor)
		{
			canLand = true;
		}
 	}
	
	private float CalculateJumpVerticalSpeed()
	{
		return Mathf.Sqrt(2 * jumpHeight * -gravity);
	}
	
	private IEnumerator DelayRotation()
	{
		allowedToRotate = false;
		yield return new WaitForSeconds(rotationTimer);
		allowedToRotate = true;
	}
	
	public IEnumerator Player_Finished(float gameTime)
	{
		// hasFinished stops further jumps and tumble counts from this point on.
		hasFinished = true;
		sc_GameController.GameState = GameController.GameStatus.FINISHING;
		sc_Level_Manager.Game_Time = gameTime;
		// Deceleration waits until the skier is on the ground and upright.
		while(!isGrounded || isTumbling)
		{
			yield return null;
		}
		float time = 0f;
		
		while(time < 1f)
		{
			// Uses GameTimer.Game_deltaTime instead of Time.deltaTime, like the other timed
			// coroutines here.
			time += GameTimer.Game_deltaTime / finishTime;
			speed = Mathf.Lerp(storedSpeed, 0, time);
			yield return null;
		}
		
		// GAMEOVER also stops FixedUpdate from moving the skier.
		sc_GameController.GameState = GameController.GameStatus.GAMEOVER;
	}
	
	public void Player_HitGround()
	{
		StartCoroutine(Player_Tumble());
	}
	
	public void Player_HitObject(Obstacle.ObstacleType obstacleType)
	{
		StartCoroutine(Player_Tumble());
	}
	
	public void Player_HitObject(PowerUp.PowerUpType powerUpType)
	{
		switch(powerUpType)
		{
			case PowerUp.PowerUpType.Boost:
				StartCoroutine("Player_Boost");
				break;
			case PowerUp.PowerUpType.Invulnerability:
				StartCoroutine(Player_Invulnerable());
				break;
			case PowerUp.PowerUpType.Glide:
				StartCoroutine(Player_Glide());
				break;
			default:
				break;
		}
	}
	
	private IEnumerator Player_Boost()
	{
		playerBoosting = true;
		// Timeline: 1.25 s ramp to 38, 2.5 s hold, 1.25 s ramp back, 5 s in total.
		float halfTime = 5f/2f; // Given 5 seconds to boost
		StartCoroutine(PlayerBoost.ActivateBoost());
		
		float time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / (5f / 4f); // Given 5/4 seconds to speed up.
			// Ramps up from storedSpeed rather than from the current speed, so a boost during a
			// tumble jumps speed back up.
			speed = Mathf.Lerp(storedSpeed, 38f, time);
			yield return null;
		}
		
		time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / halfTime;
			yield return null;
		}
		
		StartCoroutine(PlayerBoost.DeactivateBoost());
		
		time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / (5f / 4f); // Given 5/4 seconds to speed back down.
			speed = Mathf.Lerp(38f, storedSpeed, time);
			yield return null;
		}

		playerBoosting = false;
	}
	
	private IEnumerator Player_Invulnerable()
	{
		playerInvulnerable = true;
		StartCoroutine(FlickerColor(Color.white, Color.green));
		float time = 0f;
		
		while(time < 1f)
		{
			// Invulnerability lasts 12 s of game time; Player_Tumble returns at once while it is
			// active.
			time += GameTimer.Game_deltaTime / 12f;
			yield return null;
		}
		StartCoroutine(FlickerColor(Color.green, Color.white));
		
		playerInvulnerable = false;
		yield return null;
	}
	
	private IEnumerator Player_Glide()
	{
		playerGlide = true;
		float halfTime = 7.5f;
		// The scene's gravity: an earlier glide may still hold the current one lowered.
		float storedGravity = Physics.gravity.y;
		// Example: -9.81 becomes about -3.92. It eases in over 1.5 s, holds 7.5 s, then eases back
		// over 1.5 s.
		float newGravity = storedGravity * 0.4f;

		float time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / 1.5f;
			gravity = Mathf.Lerp(storedGravity, newGravity, time);
			yield return null;
		}
		
		time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / halfTime;
			yield return null;
		}
		
		time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / 1.5f;
			gravity = Mathf.Lerp(newGravity, storedGravity, time);
			yield return null;
		}
		
		playerGlide = false;
		yield return null;
	}
	
	private IEnumerator Player_Tumble()
	{
		// While invulnerable, hits and bad landings do nothing: no tumble count, no slowdown.
		if(playerInvulnerable)
		{
			yield break;
		}

		isTumbling = true;
		if(!hasFinished)
		{
			sc_Level_Manager.Game_TumbleCount++;
		}

		SnowTrail.startColor = Color.white;
		
		StartCoroutine(sc_Skier.PlayAnimation(Skier.AnimationPlay.Crash_Forward));

		mTransform.rotation = Quaternion.Euler(Vector3.zero);
		
		//Running Raycast at rotated Character causes inconsistencies.
		//Characters orientation needs to be facing forward first, so we can pass a raycast pointing down that correctly gets the slope angle.
		Physics.Raycast(mContactPoint + Vector3.up, -Vector3.up, out landingRaycast);
		Quaternion correctRot = Quaternion.FromToRotation(Vector3.up, landingRaycast.normal);
		// Leaves the skier aligned with the slope normal under the contact point before the
		// slowdown starts.
		mTransform.rotation = Quaternion.RotateTowards(mTransform.rotation, correctRot, Time.deltaTime);
		
		float oneQuarterTime = tumbleTime * 0.25f;
		float oneHalfTime = tumbleTime * 0.5f;
		
		float time = 0f;
		
		while(time < 1f)
		{
			// Slows to tumbleSpeed over three quarters of tumbleTime, then recovers over the final
			// quarter.
			time += GameTimer.Game_deltaTime / (oneHalfTime + oneQuarterTime);
			speed = Mathf.Lerp(storedSpeed, tumbleSpeed, time);
			yield return null;
		}
		
		time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / oneQuarterTime;
			speed = Mathf.Lerp(tumbleSpeed, storedSpeed, time);
			yield return null;
		}
		
		isTumbling = false;
		yield return null;
	}
	
	private IEnumerator StabilizeCharacter(float actualTime)
	{
		Quaternion oldRot = mTransform.rotation;
		float time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / actualTime;
			mTransform.rotation = Quaternion.RotateTowards(oldRot, Quaternion.Euler(Vector3.zero), time);
			yield return null;
		}
		
		Physics.Raycast(mContactPoint + Vector3.up, -Vector3.up, out landingRaycast);
		Quaternion correctRot = Quaternion.FromToRotation(Vector3.up, landingRaycast.normal);
		mTransform.rotation = Quaternion.RotateTowards(mTransform.rotation, correctRot, Time.deltaTime);
	}
	
	private IEnumerator FlickerColor(Color a, Color b)
	{
		// Collects every tk2dSprite under the skier and lerps all of them from a to b over 0.5 s.
		tk2dSprite[] sprites = skier.GetComponentsInChildren<tk2dSprite>();
		
		float time = 0f;
		
		while(time < 1f)
		{
			time += GameTimer.Game_deltaTime / 0.5f;
			foreach(var s in sprites)
			{
				s.color = Color.Lerp(a, b, time);
			}
			yield return null;
		}
		yield return null;
	}
	
	private void Set_BootModifier()
	{
		float tempModifier = 1f;
		
		// With TestModifiers off, the saved level replaces the inspector value; with no saved
		// level, the stat stays unchanged.
		if(!TestModifiers)
		{
			if(PlayerPrefs.HasKey("BootsLevel"))
			{
				// The saved int is cast straight to the enum; values outside 0 to 3 fall to
				// default and leave the multiplier at 1.
				bootModifier = (BootModifier)PlayerPrefs.GetInt("BootsLevel");
			}
			else
			{
				return;
			}
		}
		
		switch(bootModifier)
		{
			case BootModifier.None:
				tempModifier = 1f;
				break;
			case BootModifier.Bronze:
				tempModifier = 1.1f;
				break;
			case BootModifier.Silver:
				tempModifier = 1.2f;
				break;
			case BootModifier.Gold:
				tempModifier = 1.3f;
				break;
			default:
				break;
		}
		
		// Example: Gold gives 4 × 1.3 = 5.2.
		jumpHeight *= tempModifier;
	}
	
	private void Set_SkiModifier()
	{
		float tempModifier = 1f;
		
		if(!TestModifiers)
		{
			if(PlayerPrefs.HasKey("SkisLevel"))
			{
				skiModifier = (SkiModifier)PlayerPrefs.GetInt("SkisLevel");
			}
			else
			{
				return;
			}
		}
		
		switch(skiModifier)
		{
			case SkiModifier.None:
				tempModifier = 1f;
				break;
			case SkiModifier.Bronze:
				tempModifier = 1.067f;
				break;
			case SkiModifier.Silver:
				tempModifier = 1.134f;
				break;
			case SkiModifier.Gold:
				tempModifier = 1.2f;
				break;
			default:
				break;
		}
		
		// Example: Gold skis give 25 × 1.2 = 30, which becomes storedSpeed.
		speed *= tempModifier;
	}
	
	private void Set_SuitModifier()
	{
		float tempModifier = 1f;
		
		if(!TestModifiers)
		{
			if(PlayerPrefs.HasKey("SuitLevel"))
			{
				suitModifier = (SuitModifier)PlayerPrefs.GetInt("SuitLevel");
			}
			else
			{
				return;
			}
		}
		
		switch(suitModifier)
		{
			case SuitModifier.None:
				tempModifier = 1f;
				break;
			case SuitModifier.Bronze:
				tempModifier = 1.2f;
				break;
			case SuitModifier.Silver:
				tempModifier = 1.4f;
				break;
			case SuitModifier.Gold:
				tempModifier = 1.6f;
				break;
			default:
				break;
		}
		
		// Example: a Gold suit gives 125 × 1.6 = 200 degrees per second of air rotation.
		rotationSpeed *= tempModifier;
	}
}
