using UnityEngine;

/// <summary>
/// The game clock. It runs only while PLAYING or FINISHING, so a pause or the menus hold every
/// effect that is timed with Game_deltaTime.
/// </summary>
public class GameTimer : MonoBehaviour
{
	public static float Game_deltaTime;

	private GameController sc_GameController;
	private SkierController sc_SkierController;

	private float gameTime;
	private bool gameEnded;

	void Start ()
	{
		sc_GameController = GameObject.Find("Game Controller").GetComponent<GameController>();
		sc_SkierController = GameObject.FindGameObjectWithTag("Player").GetComponent<SkierController>();
	}

	void Update ()
	{
		if (sc_GameController.GameState == GameController.GameStatus.PLAYING
		    || sc_GameController.GameState == GameController.GameStatus.FINISHING)
		{
			Game_deltaTime = Time.deltaTime;
		}
		else
		{
			Game_deltaTime = 0f;
		}

		gameTime += Game_deltaTime;
	}

	/// <summary>
	/// Called when the skier crosses the finish line; only the first crossing counts.
	/// </summary>
	public void EndGame ()
	{
		if (gameEnded) return;

		gameEnded = true;
		sc_SkierController.StartCoroutine(sc_SkierController.Player_Finished(gameTime));
	}
}
