using UnityEngine;

/// <summary>
/// The run's tallies, counted by SkierController.
/// </summary>
public class Level_Manager : MonoBehaviour
{
	public int Game_FlipCount;
	public int Game_JumpCount;
	public int Game_TumbleCount;
	public float Game_Time;
}
