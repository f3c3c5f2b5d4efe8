using UnityEngine;

/// <summary>
/// Makes the skier tumble.
/// </summary>
public class Obstacle : ObjectToHit {
	public enum ObstacleType {
		Rock,
		Tree
	}
	
	public ObstacleType obstacleType;
}
