using System.Linq;
using System.Reflection;
using Endless2DTerrain;
using UnityEngine;
using Xunit;

public class TerrainTests : Play
{
	static Terrain_Manager Terrain { get { return Find<Terrain_Manager>("Main Camera"); } }

	[Fact]
	public void PiecesJoinEndToEndWithBreakUpsBetweenAndGoBackToThePoolBehindTheCamera()
	{
		Run("load Level_8");
		Terrain.FinishLine = false;
		Run("wait 0.1", "click Play LevelObjective.PlayGame", "wait 12");
		TerrainPieceInfo first = Terrain.UsedTerrainPieces_List[0];
		Assert.True(first.isBreakUp);
		Assert.Equal(new Vector3(460f, -45f, 0f), first.transform.position);
		Assert.False(Terrain.UsedTerrainPieces_List[1].isBreakUp);
		Assert.Equal(new Vector3(466f, -45f, 0f), Terrain.UsedTerrainPieces_List[1].transform.position);
		Assert.NotNull(Terrain.UsedTerrainPieces_List[1].transform.GetChild(0).Cast<Transform>().FirstOrDefault(t => t.name.EndsWith("(Clone)")));
		Run("wait 50");
		Assert.True(Terrain.UsedTerrainPieces_List.All(p => p.transform.position.x > 466f));
		Assert.Contains(Terrain.UsedTerrainPieces_List, p => p.usingPrefabs && p.Prefabs.Cast<Transform>().Count(c => c.gameObject.activeSelf) == 1);
		Assert.True(Terrain.UsedTerrainPieces_List.All(p => p.transform.position.x + p.MeshSize >= Find("Main Camera").transform.position.x - 7.5f - 200f - 20f));
		Assert.Equal(9, Terrain.TerrainPiece_List.Count + Terrain.UsedTerrainPieces_List.Count(p => !p.isBreakUp));
		Assert.True(Terrain.TerrainPiece_List.All(p => !p.usingPrefabs && !p.gameObject.activeSelf));
	}

	[Fact]
	public void TheFinishPieceFollowsTheStartPiece()
	{
		Run("load Level_9", "wait 0.1", "click Play LevelObjective.PlayGame", "wait 8");
		Assert.False(Terrain.FinalTerrainPiece.gameObject.activeSelf);
		Run("wait 4");
		Assert.True(Terrain.FinalTerrainPiece.gameObject.activeSelf);
		Assert.Equal(new Vector3(460f, -45f, 0f), Terrain.FinalTerrainPiece.transform.position);
		Assert.False(Terrain.UsedTerrainPieces_List[0].isBreakUp);
		Assert.Equal(new Vector3(540f, -48f, 0f), Terrain.UsedTerrainPieces_List[0].transform.position);
	}

	[Fact]
	public void APieceShowsAnyOfItsPrefabsAndHidesItAgain()
	{
		Run("load Level_8", "wait 0.1");
		TerrainPieceInfo slope = Terrain.TerrainPiece_List.First(p => p.name == "Slope A(Clone)");
		bool[] shown = new bool[2];
		for (int i = 0; i < 40; i++)
		{
			slope.Activate_Prefab();
			for (int c = 0; c < 2; c++) shown[c] |= slope.Prefabs.GetChild(c).gameObject.activeSelf;
			slope.Deactivate_Prefab();
		}
		Assert.True(shown[0] && shown[1]);
		Assert.False(slope.usingPrefabs);
		TerrainPieceInfo slopeB = Terrain.TerrainPiece_List.First(p => p.name == "Slope B(Clone)");
		bool lastPowerUpShown = false;
		for (int i = 0; i < 40; i++)
		{
			slopeB.Activate_PowerUp();
			lastPowerUpShown |= slopeB.PowerUps.GetChild(1).gameObject.activeSelf;
			slopeB.Deactivate_PowerUp();
		}
		Assert.True(lastPowerUpShown);
	}

	[Fact]
	public void ModifierRulesPlaceTheirPrefabsOnAPiece()
	{
		Run("load Level_8", "wait 0.1");
		TerrainModifier modifier = Find<TerrainModifier>("Terrain Modifier");
		int[] picked = Enumerable.Range(0, 20).Select(i => modifier.PickRandomRule()).ToArray();
		Assert.All(picked, rule => Assert.InRange(rule, 1, 2));
		Assert.Contains(2, picked);
		GameObject holder = Terrain.TerrainPiece_List[0].transform.GetChild(0).gameObject;
		int before = holder.transform.childCount;
		modifier.InstantiateModifier(7, new Vector3(1f, 2f, 3f), holder);
		Assert.Equal(before, holder.transform.childCount);
		for (int i = 0; i < 10; i++) modifier.InstantiateModifier(2, new Vector3(1f, 2f, 3f), holder);
		Transform[] placed = holder.transform.Cast<Transform>().Skip(before).ToArray();
		Assert.Equal(10, placed.Length);
		Assert.Contains(placed, t => t.name == "Tree(Clone)");
		Assert.Contains(placed, t => t.name == "Empty(Clone)");
		Assert.All(placed, t => Assert.Equal(new Vector3(1f, 2f, 0f), t.position));
	}

	[Fact]
	public void RiseAndPowerUpPicksReachTheLastRuleAndPrefab()
	{
		Run("load Level_8");
		TerrainModifier modifier = Find<TerrainModifier>("Terrain Modifier");
		GameObject first = EngineHost.Prefab(new GameObject("First")), last = EngineHost.Prefab(new GameObject("Last"));
		for (int rule = 3; rule <= 4; rule++)
			modifier.ModifiedRuleList.Add(new ModifiedRule { RuleNumber = rule, Contains_RiseCampaign = true, Contains_PowerUps = true, RiseList = { first, last }, PowerUpList = { first, last } });
		Run("wait 0.1");
		GameObject holder = Terrain.TerrainPiece_List[0].transform.GetChild(0).gameObject;
		foreach (string flag in new[] { "useRiseCampaign", "usePowerUp" })
		{
			FieldInfo pending = typeof(TerrainModifier).GetField(flag, BindingFlags.Instance | BindingFlags.NonPublic);
			int lastPlaced = holder.transform.Cast<Transform>().Count(t => t.name == "Last(Clone)");
			bool lastRule = false;
			for (int i = 0; i < 20; i++)
			{
				pending.SetValue(modifier, true);
				lastRule |= modifier.PickRandomRule() == 4;
				modifier.InstantiateModifier(3, Vector3.zero, holder);
			}
			Assert.True(lastRule);
			Assert.False((bool)pending.GetValue(modifier));
			Assert.True(holder.transform.Cast<Transform>().Count(t => t.name == "Last(Clone)") > lastPlaced);
		}
	}

	[Fact]
	public void TheSlopePoolGrowsWhenEveryPieceIsInUse()
	{
		Run("load Level_8");
		Terrain.FinishLine = false;
		Terrain.TerrainPieces.RemoveRange(1, Terrain.TerrainPieces.Count - 1);
		Run("wait 0.1", "click Play LevelObjective.PlayGame", "wait 20");
		Assert.True(Terrain.UsedTerrainPieces_List.Count(p => !p.isBreakUp) > 1);
		Assert.True(Terrain.UsedTerrainPieces_List.Last().transform.position.x > Find("Player").transform.position.x + 100f);
	}

	[Fact]
	public void GatesAlternateColourAndTheFenceSwaps()
	{
		Run("load Level_8", "wait 0.1", "wait 0.1");
		Assert.NotNull(Find("Gate 1").transform.FindChild("Blue Gate(Clone)"));
		Assert.NotNull(Find("Gate 2").transform.FindChild("Red Gate(Clone)"));
		Run("click Fence LM_Fence.SwapFence 1");
		Assert.Equal(1, Find<tk2dSprite>("Fence").spriteId);
		Run("click Fence LM_Fence.SwapFence 0", "click Mod Object TerrainModObject.Activate_Object 1", "wait 0.1");
		Assert.Equal(0, Find<tk2dSprite>("Fence").spriteId);
		Assert.True(Active("Rise Campaign"));
		Assert.False(Active("Glide"));
	}
}
