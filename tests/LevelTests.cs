using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	static SkierController Skier { get { return Find<SkierController>("Player"); } }
	static Level_Manager Tally { get { return Find<Level_Manager>("Game Controller"); } }
	static GameController.GameStatus State { get { return Find<GameController>("Game Controller").GameState; } }

	[Fact]
	public void HelpShowsOnTheFirstLaunchOnlyAndTheHudPausesResumesRestartsAndQuits()
	{
		Run("load Level_1", "wait 0.1");
		Assert.True(Active("Help Menu"));
		Run("click Next HudManager.Next", "click Play LevelObjective.PlayGame", "wait 0.5");
		Assert.Null(Find("Objective"));
		Assert.Equal(GameController.GameStatus.PLAYING, State);
		Run("click Resume HudManager.ResumeGame", "click Pause HudManager.PauseGame");
		Vector3 paused = Skier.transform.position;
		Run("wait 1");
		Assert.Equal(GameController.GameStatus.PAUSED, State);
		Assert.True(Active("Pause Menu"));
		Assert.Equal(paused, Skier.transform.position);
		Assert.True(Skier.SnowTrail.isPaused);
		Assert.False(Find("Air Trail Holder").GetComponent<Animation>().enabled);
		Run("click Resume HudManager.ResumeGame", "wait 0.5");
		Assert.True(Skier.transform.position.x > paused.x + 10f);
		Assert.True(Find<AudioSource>("Main Camera").isPlaying);
		Run("click Pause HudManager.PauseGame", "click Restart HudManager.RestartGame", "wait 0.1");
		Assert.Equal("Level_1", Application.loadedLevelName);
		Assert.False(Active("Help Menu"));
		Assert.True(Active("Objective"));
		Run("click Play LevelObjective.PlayGame", "wait 0.1", "click Pause HudManager.PauseGame", "click Quit HudManager.QuitGame", "wait 0.1");
		Assert.Equal("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void PauseAndQuitAreRefusedOutsideTheirStates()
	{
		PlayerPrefs.SetString("level_loaded", "Level_4");
		Run("load Level_4", "wait 0.1");
		Assert.True(Active("Objective"));
		Run("click Pause HudManager.PauseGame", "click Pause HudManager.QuitGame", "click Pause HudManager.RestartGame", "wait 0.1");
		Assert.Equal(GameController.GameStatus.START, State);
		Assert.False(Active("Pause Menu"));
		Assert.Equal("Level_4", Application.loadedLevelName);
	}

	[Fact]
	public void TheSkierRunsJumpsFlipsOffTheCliffTumblesOnTheRockAndStopsPastTheFinish()
	{
		Run("load Level_2", "wait 0.1", "click Play LevelObjective.PlayGame", "wait 1.5");
		Assert.Equal(25f, Skier.CurrentSpeed);
		Assert.Equal(Mathf.FloorToInt(Skier.transform.position.x - 3f).ToString(), Text("Distance"));
		Run("wait 7.4", "touch 480 320 3.1");
		Assert.Equal(1, Tally.Game_JumpCount);
		Assert.Equal(1, Tally.Game_TumbleCount);
		Assert.True(Logged("Sound: Ski_Jump_Takeoff"));
		Assert.Equal(1f, Find<AudioSource>("Airborne Music").volume);
		Run("wait 12");
		Assert.Equal(1, Tally.Game_FlipCount);
		Assert.True(Logged("Sound: Ski_Jump_Land"));
		Assert.True(Logged("Sound: CrowdCheerWin"));
		Assert.Equal(GameController.GameStatus.GAMEOVER, State);
		Assert.InRange(Tally.Game_Time, 16f, 19f);
		Assert.Equal(0f, Find<AudioSource>("Airborne Music").volume);
		Vector3 stopped = Skier.transform.position;
		Run("wait 1");
		Assert.Equal(stopped, Skier.transform.position);
		Assert.Equal(stopped + new Vector3(5f, 2f, -10f), Find("Main Camera").transform.position);
		Assert.InRange(Find<tk2dCamera>("Main Camera").ZoomFactor, 1.8f, 1.9f);
	}

	[Fact]
	public void LandingUpsideDownTumblesAndDropsTheFlip()
	{
		Run("load Level_2", "wait 0.1", "click Play LevelObjective.PlayGame", "wait 0.1", "touch 480 320 2", "wait 0.5");
		Assert.Equal(1, Tally.Game_JumpCount);
		Assert.Equal(1, Tally.Game_TumbleCount);
		Assert.Equal(0, Tally.Game_FlipCount);
		Run("touch 480 320 0.1");
		Assert.Equal(1, Tally.Game_JumpCount);
	}

	[Fact]
	public void EquipmentSetsSpeedJumpAndSpin()
	{
		PlayerPrefs.SetInt("SkisLevel", 3);
		PlayerPrefs.SetInt("BootsLevel", 3);
		PlayerPrefs.SetInt("SuitLevel", 2);
		Run("load Level_5", "wait 0.1", "click Play LevelObjective.PlayGame", "wait 0.5");
		Assert.Equal(30f, Skier.CurrentSpeed, 3);
		Assert.Equal(5.2f, Skier.JumpHeight, 3);
		Assert.Equal(175f, (float)Field(Skier, "rotationSpeed"), 3);
		Assert.True(Find("Suit 3").activeSelf);
		Assert.False(Find("Suit 1").activeSelf);
	}

	[Fact]
	public void PowerUpsBoostShieldAndGlide()
	{
		Run("load Level_3", "wait 0.1", "click Mod Object TerrainModObject.Activate_Object 0", "wait 0.1");
		Assert.True(Active("Glide"));
		Assert.False(Active("Rise Campaign"));
		Run("click Play LevelObjective.PlayGame", "wait 5.5");
		Assert.True(Active("Boost"));
		Run("wait 1");
		Assert.Equal(38f, Skier.ForwardSpeed);
		Run("wait 4");
		Assert.Equal(Physics.gravity.y * 0.4f, (float)Field(Skier, "gravity"), 3);
		Skier.Player_HitObject(PowerUp.PowerUpType.Glide);
		Run("wait 1");
		Assert.False(Active("Boost"));
		Skier.Player_HitObject(PowerUp.PowerUpType.Invulnerability);
		Skier.Player_HitObject(Obstacle.ObstacleType.Tree);
		Run("wait 0.5");
		Assert.Equal(1, Tally.Game_TumbleCount);
		Assert.Equal(Color.green, Find<tk2dSprite>("Boots").color);
		Run("wait 11");
		Assert.Equal(Physics.gravity.y, (float)Field(Skier, "gravity"), 3);
	}

	[Fact]
	public void MusicOffMutesTheAirborneMusicButNotTheEffects()
	{
		PlayerPrefs.SetInt("app_music_volume", 1);
		Run("load Level_6", "wait 0.1", "click Play LevelObjective.PlayGame", "wait 0.1", "touch 480 320 0.1");
		Assert.True(Find<AudioSource>("Airborne Music").mute);
		Assert.True(Find<AudioSource>("Main Camera").mute);
		Assert.False(Find<AudioSource>("Sound FX").mute);
		Assert.True(Logged("Sound: Ski_Jump_Takeoff"));
	}

	[Fact]
	public void SceneButtonsActWhenTouched()
	{
		Run("load Level_7", "wait 0.1", "touch 480 320 0.1");
		Assert.Equal(GameController.GameStatus.START, State);
		Run("touch 96 576 0.1", "wait 0.1");
		Assert.Equal(GameController.GameStatus.PLAYING, State);
		Run("touch 864 576 0.1");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}
}
