using UnityEngine;

/// <summary>
/// Starts the run once the objective's play button or btn_StartGame raises StartGame.
/// </summary>
public class GameStartup : MonoBehaviour
{
	[HideInInspector]
	public bool StartGame = false;

	private GameController sc_GameController;

	void Start ()
	{
		sc_GameController = GameObject.Find("Game Controller").GetComponent<GameController>();
	}

	void Update ()
	{
		// Acts only from START, so a raised flag never undoes a pause or the finish.
		if (StartGame && sc_GameController.GameState == GameController.GameStatus.START)
		{
			sc_GameController.GameState = GameController.GameStatus.PLAYING;
		}
	}
}
