using UnityEngine;

/// <summary>
/// Holds the state of the level's run; the HUD, the skier, the timer and the backdrop read it.
/// </summary>
public class GameController : MonoBehaviour
{
	public enum GameStatus
	{
		START,
		PLAYING,
		PAUSED,
		FINISHING,
		GAMEOVER
	}

	[HideInInspector]
	public GameStatus GameState = GameStatus.START;
}
