using System.Collections.Generic;
using Endless2DTerrain;
using UnityEngine;

/// <summary>
/// Does the terrain generator's part for the level designer's rules: each slope piece that
/// Terrain_Manager lays down gets the prefab of a rule that TerrainModifier picks, under its
/// "Modifier" object; a piece laid again loses the prefab it had before.
/// </summary>
public class TerrainGenerator : MonoBehaviour
{
	private Terrain_Manager terrain;
	private TerrainModifier modifier;
	private Dictionary<TerrainPieceInfo, float> placedAt = new Dictionary<TerrainPieceInfo, float>();
	private Dictionary<TerrainPieceInfo, GameObject> placed = new Dictionary<TerrainPieceInfo, GameObject>();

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
			GameObject old;
			if (placed.TryGetValue(piece, out old) && old != null) Destroy(old);
			Transform holder = piece.transform.GetChild(0);
			int count = holder.childCount;
			modifier.InstantiateModifier(modifier.PickRandomRule(), piece.transform.position + new Vector3(28f, 0.5f, 0f), holder.gameObject);
			placed[piece] = holder.childCount > count ? holder.GetChild(count).gameObject : null;
		}
	}
}
