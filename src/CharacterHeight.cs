using UnityEngine;

/// <summary>
/// The skier's height over its last ground contact; CameraFollow zooms out as it grows.
/// </summary>
public class CharacterHeight : MonoBehaviour
{
	public float HeightMin = 0f;
	public float HeightMax = 10f;

	[HideInInspector]
	public float Height;

	private SkierController Player;

	public float HeightRange
	{
		get { return HeightMax - HeightMin; }
	}

	void Start ()
	{
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<SkierController>();
	}

	void Update ()
	{
		Height = Player.transform.position.y - Player.mContactPoint.y;
	}
}
