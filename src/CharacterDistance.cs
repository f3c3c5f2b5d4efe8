/*
 * Shows on its UILabel the whole number of units that the player's first child has moved from
 * where it stood at Start. The label refreshes only while the game state is PLAYING.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class CharacterDistance : MonoBehaviour 
{
	private GameController sc_GameController;

	private Transform skier;

	private UILabel DistanceText;

	public int DistanceTraveled;

	private Vector3 StartPoint;

	private string unitText = string.Empty;

	void Start () 
	{
		sc_GameController = GameObject.Find("Game Controller").GetComponent<GameController>();
		skier = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0);

		StartPoint = skier.position;

		DistanceText = GetComponent<UILabel>();
	}

	void Update () 
	{
		if (sc_GameController.GameState != GameController.GameStatus.PLAYING) { return; }

		// This is straight-line distance, so moving back toward the start lowers it. It is
		// floored, so 12.9 shows as 12.
		float cDistance = Vector3.Distance(StartPoint, skier.position);

		DistanceTraveled = Mathf.FloorToInt(cDistance);

		// unitText is empty, so only the number shows.
		DistanceText.text = DistanceTraveled.ToString() + unitText;
	}
}
