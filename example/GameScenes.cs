using System.Collections.Generic;
using Endless2DTerrain;
using UnityEngine;

public static partial class Scenes
{
	#region Level
	static void Level(int number)
	{
		GameObject controller = Obj("Game Controller");
		GameController gameController = controller.AddComponent<GameController>();
		GameStartup startup = controller.AddComponent<GameStartup>();
		Level_Manager levelManager = controller.AddComponent<Level_Manager>();
		Obj("Time").AddComponent<GameTimer>();

		// The skier stands on the first step of the start piece.
		GameObject player = Obj("Player", null, 3f, 1f, 0f);
		player.tag = "Player";
		SkierController skier = player.AddComponent<SkierController>();
		GameObject skierBody = Obj("Skier", player);
		skierBody.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
		Skier skierSprites = skierBody.AddComponent<Skier>();
		GameObject sprite = Obj("Sprite", skierBody);
		Set(skierSprites, "Boots", Animator("Boots", sprite));
		Set(skierSprites, "Skis", Animator("Skis", sprite));
		for (int i = 1; i <= 4; i++)
		{
			skierSprites.Suits.Add(Animator("Suit " + i, sprite));
			skierSprites.BootMaterialColor.Add(new Color(1f, 1f - i * 0.2f, 0f));
			skierSprites.SkiMaterialColor.Add(new Color(0f, 1f - i * 0.2f, 1f));
		}
		skier.SnowTrail = Obj("Snow Trail", player).AddComponent<ParticleSystem>();
		GameObject trailHolder = Obj("Air Trail Holder", player);
		trailHolder.AddComponent<Animation>();
		skier.AirTrail = Obj("Air Trail", trailHolder).AddComponent<TrailRenderer>();
		GameObject boost = Obj("Boost", player, -1.5f, 0f, 0f);
		skier.PlayerBoost = boost.AddComponent<BoostModifier>();
		skier.PlayerBoost.JumpPosition = new Vector3(-1f, -1f, 0f);
		skier.PlayerBoost.LandPosition = new Vector3(-1.5f, 0f, 0f);
		boost.SetActive(false);
		skier.SmallCrash = EngineHost.Prefab(Obj("Small Crash"));
		skier.SmallCrash.AddComponent<ParticleSystem>();
		skier.sc_GameController = gameController;
		skier.sc_Level_Manager = levelManager;

		GameObject camera = Camera(8f, 3f);
		camera.AddComponent<tk2dCamera>();
		skier.sc_AudioManager = Audio(camera);
		camera.AddComponent<CameraFollow>().Offset = new Vector3(5f, 2f, -10f);
		camera.AddComponent<ButtonManager>();
		Terrain(camera.AddComponent<Terrain_Manager>(), skier);
		// Controls in front of the camera: the full-screen touch area, and two scene buttons nearer.
		GameObject touch = Obj("Screen Touch", camera, 0f, 0f, 5f);
		touch.AddComponent<BoxCollider>().size = new Vector3(15f, 10f, 0.1f);
		touch.AddComponent<ScreenTouch>();
		GameObject start = Obj("Start Button", camera, -6f, 4f, 4f);
		start.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0.1f);
		Set(start.AddComponent<btn_StartGame>(), "sc_GameStartup", startup);
		GameObject menu = Obj("Menu Button", camera, 6f, 4f, 4f);
		menu.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0.1f);
		menu.AddComponent<btn_LoadScene>().scene = btn_LoadScene.SceneToLoad.MainMenu;

		GameObject hud = Obj("HUD");
		HudManager hudManager = hud.AddComponent<HudManager>();
		GameObject help = Obj("Help Menu", hud);
		Label("Help Text", help, "Tap to jump. Hold in the air to flip.");
		Btn("Next", help);
		GameObject objective = Obj("Objective", hud);
		objective.AddComponent<LevelObjective>();
		Label("Objective Text", objective, "Level " + number + ": ski to the finish line!");
		Btn("Play", objective);
		GameObject pause = Obj("Pause Menu", hud);
		Btns(pause, "Resume", "Restart", "Quit");
		help.SetActive(false);
		objective.SetActive(false);
		Set(hudManager, "HelpMenu", help);
		Set(hudManager, "Objective", objective);
		Set(hudManager, "PauseMenu", pause);
		Set(hudManager, "sc_GameStartup", startup);
		Btn("Pause", hud);
		Obj("Distance", hud).AddComponent<CharacterDistance>();
		Leaderboard<OK_Level_Leaderboard>("Level Leaderboard", hud);
		Btn("Leaderboard", hud);

		GameObject height = Obj("Player Height");
		height.tag = "Player Height";
		height.AddComponent<CharacterHeight>();

		Backdrop(gameController, player);

		GameObject design = Obj("Level Design");
		TerrainModHelper helper = design.AddComponent<TerrainModHelper>();
		Set(helper, "PlayerSprite", sprite);
		Set(helper, "Parent", Obj("Snapshots"));
		Set(helper, "Player", player);
		Set(helper, "ResetPosition", Obj("Reset Point", null, 3f, 1f, 0f).transform);
	}

	static tk2dSpriteAnimator Animator(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<tk2dSprite>();
		tk2dSpriteAnimator animator = go.AddComponent<tk2dSpriteAnimator>();
		List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
		foreach (string clip in new[] { "jump", "land", "crouch", "crashForward", "crashBackwards" })
			clips.Add(new tk2dSpriteAnimationClip { name = clip, duration = 0.5f });
		animator.clips = clips.ToArray();
		return animator;
	}

	static tk2dSprite Sprite2D(GameObject go, float width, float height, params string[] names)
	{
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		sprite.size = new Vector3(width, height, 0f);
		sprite.spriteNames = names;
		return sprite;
	}

	static void Backdrop(GameController gameController, GameObject player)
	{
		GameObject clouds = Obj("Clouds", null, 0f, 0f, 50f);
		CloudManager cloudManager = clouds.AddComponent<CloudManager>();
		cloudManager.sc_GameController = gameController;
		GameObject boundary = Obj("Cloud Boundary", clouds, 12f, 6f, 0f);
		boundary.transform.localScale = new Vector3(1f, 4f, 1f);
		cloudManager.Boundary = boundary.transform;
		cloudManager.Parent = Obj("Cloud Layer", clouds);
		foreach (string name in new[] { "Cloud A", "Cloud B" })
		{
			GameObject cloud = Obj(name);
			Sprite2D(cloud, name == "Cloud A" ? 3f : 4f, 1.5f, name);
			cloud.AddComponent<Cloud>();
			cloud.rigidbody.useGravity = false;
			cloudManager.CloudPrefabs.Add(EngineHost.Prefab(cloud));
		}

		GameObject mountains = Obj("Mountains", null, 0f, 0f, 60f);
		mountains.AddComponent<Rigidbody>().useGravity = false;
		MountainManager mountainManager = mountains.AddComponent<MountainManager>();
		mountainManager.sc_GameController = gameController;
		foreach (string name in new[] { "Mountain A", "Mountain B" })
		{
			GameObject mountain = Obj(name);
			Sprite2D(mountain, 10f, 5f, name);
			mountain.AddComponent<Mountain>();
			mountainManager.MountainPrefabs.Add(EngineHost.Prefab(mountain));
		}

		GameObject mountainCamera = Obj("Mountain Camera", null, 0f, 0f, 50f);
		mountainCamera.AddComponent<Camera>();
		mountainCamera.AddComponent<MountainCameraFollow>().sc_GameController = gameController;
		mountainCamera.rigidbody.useGravity = false;

		Obj("Snow Glow", null, 0f, 0f, 40f).AddComponent<FollowObject>().objToFollow = player;
	}

	#region Terrain
	static void Terrain(Terrain_Manager manager, SkierController skier)
	{
		GameObject gates = Obj("SkiGates");
		SkiGates skiGates = gates.AddComponent<SkiGates>();
		Set(skiGates, "BlueGate", GatePrefab("Blue Gate", "gate_blue"));
		Set(skiGates, "RedGate", GatePrefab("Red Gate", "gate_red"));
		GameObject gate = EngineHost.Prefab(Obj("Gate"));
		gate.AddComponent<Gate>();
		GameObject rock = EngineHost.Prefab(Hit<Obstacle>("Rock", null, 0f, 0f));
		GameObject tree = EngineHost.Prefab(Hit<Obstacle>("Tree", null, 0f, 0f));

		// Long enough for a run, with a cliff to flip off, and one of each thing on the slope.
		GameObject startPiece = Piece("Start Piece", Step(60f, 0f), Step(60f, -3f), Step(60f, -6f), Step(60f, -9f), Step(160f, -39f), Step(60f, -42f));
		Obj("Gate 1", startPiece, 20f, 0.5f, 0f).AddComponent<Gate>();
		Hit<Obstacle>("Rock", startPiece, 45f, 0f);
		Hit<PowerUp>("Boost", startPiece, 100f, -3f);
		Obj("Gate 2", startPiece, 130f, -5.5f, 0f).AddComponent<Gate>();
		Fence(startPiece, 150f, -6f);
		GameObject modObject = Obj("Mod Object", startPiece, 225f, -8.5f, 0f);
		TerrainModObject mod = modObject.AddComponent<TerrainModObject>();
		mod.PowerUp = Hit<PowerUp>("Glide", modObject, 0f, -0.5f);
		mod.RISECampaign = Obj("Rise Campaign", modObject);
		Obj("Aerial Coins", startPiece, 300f, -30f, 0f).AddComponent<AerialCoins>();
		manager.StartTerrainPiece = startPiece.GetComponent<TerrainPieceInfo>();

		GameObject finish = Piece("Finish Piece", Step(80f, 0f));
		GameObject line = Obj("Finish Line", finish, 10f, 2f, 0f);
		line.tag = "FinishLine";
		BoxCollider lineCollider = line.AddComponent<BoxCollider>();
		lineCollider.isTrigger = true;
		lineCollider.size = new Vector3(1f, 40f, 4f);
		line.AddComponent<FinishLine>();
		manager.FinalTerrainPiece = finish.GetComponent<TerrainPieceInfo>();
		// No script sets it at run time: the level's inspector ticks it, so the finish follows the start piece.
		manager.FinishLine = true;

		GameObject slopeA = Piece("Slope A", Step(30f, 0f), Step(30f, -3f), Step(30f, -6f));
		Obj("Gate", slopeA, 50f, -2.5f, 0f).AddComponent<Gate>();
		Modifiers(slopeA, "Prefabs", Hit<Obstacle>("Rock", slopeA, 25f, 0f), Hit<Obstacle>("Tree", slopeA, 25f, 0f));
		GameObject slopeB = Piece("Slope B", Step(60f, 0f), Step(60f, -3f));
		Fence(slopeB, 80f, -3f);
		Modifiers(slopeB, "Prefabs", Hit<Obstacle>("Tree", slopeB, 25f, 0f));
		Modifiers(slopeB, "PowerUps", Hit<PowerUp>("Glide", slopeB, 40f, 0f), Hit<PowerUp>("Invulnerability", slopeB, 40f, 0f));
		GameObject slopeC = Piece("Slope C", Step(40f, 0f), Step(80f, -20f));
		for (int i = 0; i < 3; i++) manager.TerrainPieces.AddRange(new[] { slopeA, slopeB, slopeC });
		GameObject breakUp = Piece("Break Up", Step(6f, 0f));
		// Flat: it only parts two slope pieces.
		breakUp.GetComponent<TerrainPieceInfo>().isBreakUp = true;
		breakUp.GetComponent<TerrainPieceInfo>().TopRightPosition = new Vector3(6f, 0f, 0f);
		manager.TerrainBreakUpPiece = breakUp;

		TerrainModifier modifier = Obj("Terrain Modifier").AddComponent<TerrainModifier>();
		modifier.Player = skier;
		modifier.MaxRules = 2;
		modifier.ModifiedRuleList = new List<ModifiedRule> {
			new ModifiedRule { RuleNumber = 1, Contains_Prefabs = true, PrefabList = { gate, rock } },
			new ModifiedRule { RuleNumber = 2, Contains_Prefabs = true, PrefabList = { tree } }
		};
		EngineHost.Resources["Prefabs/Empty"] = EngineHost.Prefab(Obj("Empty"));
		Obj("Terrain Generator").AddComponent<TerrainGenerator>();
	}

	static GameObject GatePrefab(string name, string spriteName)
	{
		GameObject gate = Obj(name);
		Sprite2D(gate, 1f, 3f, spriteName);
		return EngineHost.Prefab(gate);
	}

	static Vector2 Step(float width, float top) { return new Vector2(width, top); }

	// A piece, inactive in its prefab, with its top-left corner at its origin and the next piece one
	// step lower. Child 0 holds the modifier lists. The slope goes down in steps of plain boxes.
	static GameObject Piece(string name, params Vector2[] steps)
	{
		GameObject piece = Obj(name);
		TerrainPieceInfo info = piece.AddComponent<TerrainPieceInfo>();
		Obj("Modifier", piece);
		float x = 0f;
		for (int i = 0; i < steps.Length; i++)
		{
			Obj("Step " + (i + 1), piece, x + steps[i].x / 2f, steps[i].y - 5f, 0f).AddComponent<BoxCollider>().size = new Vector3(steps[i].x, 10f, 4f);
			x += steps[i].x;
		}
		info.TopRightPosition = new Vector3(x, steps[steps.Length - 1].y - 3f, 0f);
		piece.SetActive(false);
		return EngineHost.Prefab(piece);
	}

	// A trigger standing on the step whose top is at y; its name is its kind ("Tree", "Glide").
	static GameObject Hit<T>(string name, GameObject piece, float x, float top) where T : ObjectToHit
	{
		GameObject go = Obj(name, piece, x, top + 0.5f, 0f);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(1f, 1f, 4f);
		ObjectToHit hit = go.AddComponent<T>();
		if (hit is Obstacle) ((Obstacle)hit).obstacleType = (Obstacle.ObstacleType)System.Enum.Parse(typeof(Obstacle.ObstacleType), name);
		else ((PowerUp)hit).powerUpType = (PowerUp.PowerUpType)System.Enum.Parse(typeof(PowerUp.PowerUpType), name);
		return go;
	}

	// Objects that the piece shows one of, hidden until Terrain_Manager picks one.
	static void Modifiers(GameObject piece, string list, params GameObject[] objects)
	{
		TerrainPieceInfo info = piece.GetComponent<TerrainPieceInfo>();
		GameObject holder = Obj(list, piece.transform.GetChild(0).gameObject);
		foreach (GameObject go in objects)
		{
			go.transform.parent = holder.transform;
			go.SetActive(false);
		}
		info.hasPrefabs |= list == "Prefabs";
		info.hasPowerUps |= list == "PowerUps";
	}

	static void Fence(GameObject piece, float x, float top)
	{
		GameObject fence = Obj("Fence", piece, x, top + 1f, 0f);
		Sprite2D(fence, 6f, 2f, "ski_game_logo_fence", "ski_game_rise_fence");
		fence.AddComponent<LM_Fence>();
	}
	#endregion
	#endregion

	#region Soccer
	static void Soccer()
	{
		GameObject camera = Camera(0f, 0f);
		AudioManager audio = Audio(camera);
		GameObject ball = Obj("Soccer Ball", null, -4f, -3f, 0f);
		SoccerBall soccerBall = ball.AddComponent<SoccerBall>();
		Obj("Shadow", ball, 0f, -0.5f, 0f).AddComponent<Renderer>();
		GameObject bar = Obj("Power Bar", null, 6f, -3f, 0f);
		Soccer_PowerUpBar powerUpBar = bar.AddComponent<Soccer_PowerUpBar>();
		GameObject fill = Obj("Fill", bar);
		fill.transform.localScale = new Vector3(0f, 1f, 1f);
		Set(powerUpBar, "Bar", fill.transform);
		Soccer_Goalie goalie = Obj("Goalie", null, 0f, 1f, 10f).AddComponent<Soccer_Goalie>();
		Soccer_Player kicker = Obj("Soccer Player", null, -1f, -5f, 0f).AddComponent<Soccer_Player>();

		GameObject root = Obj("UI Root");
		Soccer_Scoring scoring = Obj("Scoring", root).AddComponent<Soccer_Scoring>();
		Set(scoring, "ScoreLabel", Label("Score", scoring.gameObject, "0"));
		GameObject help = Obj("Help Menu", root);
		Label("Help Text", help, "Tap to stop the ball, tap again to shoot.");
		Btn("Play", help);
		Btn("Touch Area", root);
		GameObject icons = Obj("Ball Icons", root);
		UISprite[] ballSprites = new UISprite[10];
		for (int i = 0; i < 10; i++) ballSprites[i] = Sprite("Ball " + (i + 1), icons, "soccergame_ball_empty");
		Soccer_Leaderboard board = Leaderboard<Soccer_Leaderboard>("Soccer Leaderboard", root);
		GameObject end = Obj("End Game", root);
		Soccer_EndGame endGame = end.AddComponent<Soccer_EndGame>();
		Set(endGame, "PlayersScore", Label("Players Score", end, "0"));
		Set(endGame, "PlayersShots", Label("Players Shots", end, "0/10"));
		Set(endGame, "PlayersCoins", Label("Players Coins", end, "0"));
		Set(endGame, "Scoreboard", Obj("Scoreboard", end).transform);
		Set(endGame, "Leaderboard", board);
		Btns(end, "Replay", "Quit", "Leaderboard");

		Soccer_GameManager manager = Obj("Game Manager").AddComponent<Soccer_GameManager>();
		Set(manager, "sc_AudioManager", audio);
		Set(manager, "soccerBall", soccerBall);
		Set(manager, "powerUpBar", powerUpBar);
		Set(manager, "goalie", goalie);
		Set(manager, "player", kicker);
		Set(manager, "scoring", scoring);
		Set(manager, "endGame", endGame);
		Set(manager, "HelpMenu", help);
		Set(manager, "SoccerBallSprites", ballSprites);
	}
	#endregion
}
