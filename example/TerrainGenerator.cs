using System.Collections.Generic;
using Endless2DTerrain;
using UnityEngine;

/// <summary>
/// Does the terrain generator's part for the level designer's rules: each slope piece that
/// Terrain_Manager lays down gets the prefab of a rule that TerrainModifier picks, on its first step.
/// </summary>
public class TerrainGenerator : MonoBehaviour
{
	private Terrain_Manager terrain;
	private TerrainModifier modifier;
	private Dictionary<TerrainPieceInfo, float> placedAt = new Dictionary<TerrainPieceInfo, float>();

	void Start()
	{
		terrain = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Terrain_Manager>();
		modifier = GameObject.Find("Terrain Modifier").GetComponent<TerrainModifier>();
	}

	void Update()
	{
		foreach (TerrainPieceInfo piece in terrain.UsedTerrainPieces_List)
		{
			float x = piece.transform.position.x;
			float last;
			if (piece.isBreakUp || (placedAt.TryGetValue(piece, out last) && last == x)) continue;
			placedAt[piece] = x;
			modifier.InstantiateModifier(modifier.PickRandomRule(), piece.transform.position + new Vector3(28f, 0.5f, 0f), piece.transform.GetChild(0).gameObject);
		}
	}
}
