using UnityEngine;

/// <summary>
/// Gives the skier a boost, a shield or a glide; SkierController says what each does.
/// </summary>
public class PowerUp : ObjectToHit {
	public enum PowerUpType {
		Boost,
		Invulnerability,
		Glide
	}
	
	public PowerUpType powerUpType;
}
