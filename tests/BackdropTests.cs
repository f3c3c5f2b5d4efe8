using System.Linq;
using UnityEngine;
using Xunit;

public class BackdropTests : Play
{
	[Fact]
	public void CloudsDriftAgainstTheSkierFadePastTheBackAndComeBackInFront()
	{
		Run("load Level_2", "wait 0.1");
		Cloud[] clouds = Find("Cloud Layer").GetComponentsInChildren<Cloud>();
		Assert.Equal(new[] { 8f, 6f, 4f }, clouds.Select(c => c.transform.position.y));
		clouds[0].transform.position = new Vector3(-20f, 8f, 50f);
		Run("click Play LevelObjective.PlayGame", "wait 1");
		Assert.True(clouds[1].rigidbody.velocity.x < -25f * 0.015f + 0.01f && clouds[1].rigidbody.velocity.x > -25f * 0.025f - 0.01f);
		Assert.True(clouds[0].GetComponent<tk2dSprite>().color.a < 1f);
		Run("wait 1.1");
		Assert.True(clouds[0] == null);
		Cloud replacement = Find("Cloud Layer").GetComponentsInChildren<Cloud>().Last();
		Assert.Equal(8f, replacement.transform.position.y);
		Assert.Equal(12f + replacement.GetComponent<tk2dSprite>().GetBounds().extents.x, replacement.transform.position.x, 1);
		Assert.Equal(3, Find("Cloud Layer").transform.childCount);
	}

	[Fact]
	public void MountainsScrollAndOneThatLeavesIsReplacedAfterTheLast()
	{
		Run("load Level_2", "wait 0.1");
		MountainManager manager = Find<MountainManager>("Mountains");
		Assert.Equal(new[] { 0f, 9.95f, 19.9f, 29.85f }, manager.MountainList.Select(m => (float)System.Math.Round(m.transform.position.x, 2)));
		GameObject first = manager.MountainList[0];
		Run("click Play LevelObjective.PlayGame", "wait 1");
		Assert.Equal(-25f * 0.05f, manager.rigidbody.velocity.x, 2);
		Assert.Equal(25f * 0.15f, Find("Mountain Camera").rigidbody.velocity.x, 2);
		Run("wait 11");
		Assert.True(first == null);
		Assert.Equal(4, manager.MountainList.Count);
		Assert.Equal(manager.MountainList[2].transform.position.x + 9.95f, manager.MountainList[3].transform.position.x, 2);
		Assert.Equal(Find("Player").transform.position.y, Find("Snow Glow").transform.position.y);
		Assert.Equal(0f, Find("Snow Glow").transform.position.x);
	}

	[Fact]
	public void TheDesignAidLeavesATrailResetsTheSkierAndDeletesTheTrail()
	{
		Run("load Level_2", "wait 0.1", "click Play LevelObjective.PlayGame", "mouse 2 0 0", "wait 0.65");
		Assert.Equal(3, Find("Snapshots").transform.childCount);
		Run("mouse 2 0 0", "wait 1");
		Assert.Equal(3, Find("Snapshots").transform.childCount);
		Assert.Equal("Sprite(Clone)", Find("Snapshots").transform.GetChild(0).name);
		Run("mouse 2 0 0", "wait 0.1", "mouse 1 0 0");
		Assert.Equal(new Vector3(3f, 1f, 0f), Find("Player").transform.position);
		Run("wait 1");
		Assert.Equal(4, Find("Snapshots").transform.childCount);
		Run("click Level Design TerrainModHelper.DeleteData", "wait 0.1");
		Assert.Equal(0, Find("Snapshots").transform.childCount);
		Assert.False(Find<TerrainModHelper>("Level Design").DeleteData);
	}
}
