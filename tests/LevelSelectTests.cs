using UnityEngine;
using Xunit;

public class LevelSelectTests : Play
{
	[Fact]
	public void SavedProgressOpensLevelsWithMedalsAndThePickedOneLoads()
	{
		PlayerPrefs.SetInt("level_unlocked", 3);
		PlayerPrefs.SetInt("level_1_stars", 3);
		PlayerPrefs.SetInt("level_2_stars", 1);
		PlayerPrefs.SetInt("users_coin_current", 40);
		Run("load Level Selection", "wait 0.1");
		Assert.Equal("40 PTS", Text("Score"));
		Assert.True(Find("Level 1").transform.FindChild("Gold").gameObject.activeSelf);
		Assert.False(Find("Level 2").transform.FindChild("Silver").gameObject.activeSelf);
		Assert.False(Find("Level 3").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.True(Find("Level 4").transform.FindChild("Lock").gameObject.activeSelf);
		Run("click Level 4 LevelItemHandler.SetLevel");
		Assert.True(Logged("Refused: Level 4 is disabled"));
		Run("click Level 3 LevelItemHandler.SetLevel", "click Play LevelSelectManager.LoadGame", "wait 0.1");
		Assert.Equal("Level_3", Application.loadedLevelName);
		Assert.Equal("Level_3", PlayerPrefs.GetString("level_loaded"));
	}

	[Fact]
	public void WithNoChoicePlayLoadsLevelOneAndPanelsSwitch()
	{
		PlayerPrefs.SetInt("users_coin_total", 1000);
		PlayerPrefs.SetInt("level_2_stars", 2);
		Run("load Level Selection", "wait 0.1");
		Assert.True(Logged("SessionM action: ski_score_1000"));
		Assert.True(Find("Level 1").collider.enabled);
		Assert.False(Find("Level 2").collider.enabled);
		Run("click Equipment LevelSelectManager.DisplayEquipment");
		Assert.True(Active("Equipment Panel"));
		Assert.False(Active("Level Select Panel"));
		LevelSelect_CurrentMenu current = Find<LevelSelect_CurrentMenu>("UI Root");
		current.CurrentMenu_is_Equipment();
		current.Hide_CurrentMenu();
		Assert.False(Active("Equipment Panel"));
		current.Show_CurrentMenu();
		Run("click Back LevelSelectManager.DisplayLevelSelect", "click About LevelSelectManager.ShowAboutLM");
		Assert.True(Active("Level Select Panel"));
		Assert.True(Active("About(Clone)"));
		Run("click Play LevelSelectManager.LoadGame", "wait 0.1");
		Assert.Equal("Level_1", Application.loadedLevelName);
		Assert.Equal("Level_1", PlayerPrefs.GetString("level_loaded"));
	}

	[Fact]
	public void ManualResetClearsMedalsButKeepsUnlockedLevels()
	{
		PlayerPrefs.SetInt("level_unlocked", 2);
		PlayerPrefs.SetInt("level_2_stars", 2);
		Run("load Level Selection");
		Find<LevelSelectManager>("Level Select").ManualLevelLockReset = true;
		Run("wait 0.1");
		Assert.False(PlayerPrefs.HasKey("level_2_stars"));
		Assert.False(Find("Level 2").transform.FindChild("Bronze").gameObject.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("level_unlocked"));
		Run("click Main Menu LevelSelectManager.MainMenu", "wait 0.1");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void UpgradesCostCoinsAreGatedByLevelsAndFlickerWhenShort()
	{
		PlayerPrefs.SetInt("users_coin_current", 700);
		PlayerPrefs.SetInt("level_unlocked", 5);
		Run("load Level Selection", "wait 0.1", "click Equipment LevelSelectManager.DisplayEquipment",
			"click Upgrade Skis EquipmentManager.UpgradeSkis", "wait 0.1", "click Upgrade Skis EquipmentManager.UpgradeSkis", "wait 0.1");
		Assert.Equal("100", Text("Coins"));
		Assert.Equal("Level: 3", Text("Skis Level"));
		Assert.Equal("Next Level: Complete Level 8", Text("Skis Next Level"));
		Assert.Equal("silverBorder", Find<UISprite>("Skis Border").spriteName);
		Assert.True(Logged("Stats server received: users_coin_current=100&users_coin_total=0"));
		Assert.True(Logged("Stats updated: ok"));
		Run("click Upgrade Skis EquipmentManager.UpgradeSkis", "click Upgrade Boots EquipmentManager.UpgradeBoots", "wait 0.2");
		Assert.True(Logged("Refused: Upgrade Skis is disabled"));
		Assert.NotEqual(Color.white, Find<UILabel>("Coins").color);
		Run("wait 1");
		Assert.Equal(Color.white, Find<UILabel>("Coins").color);
		Assert.Equal(0, PlayerPrefs.GetInt("BootsLevel"));
		Assert.Equal(100, PlayerPrefs.GetInt("users_coin_current"));
		Assert.Equal(2, Count("Analytics event: event6"));
	}

	[Fact]
	public void TheTopLevelIsMaxedOut()
	{
		PlayerPrefs.SetInt("users_coin_current", 900);
		PlayerPrefs.SetInt("level_unlocked", 8);
		PlayerPrefs.SetInt("SuitLevel", 2);
		Run("load Level Selection", "wait 0.1", "click Equipment LevelSelectManager.DisplayEquipment", "click Upgrade Suit EquipmentManager.UpgradeSuit");
		Assert.Equal("Level: 4", Text("Suit Level"));
		Assert.Equal("Flip ++++", Text("Suit Stat"));
		Assert.Equal("Maxed Out", Find("Upgrade Suit").transform.FindChild("Label").GetComponent<UILabel>().text);
		Assert.False(Find("Upgrade Suit").transform.FindChild("Sprite (coin)").gameObject.activeSelf);
		Assert.False(Find("Upgrade Suit").GetComponent<UIButton>().isEnabled);
		Assert.Equal(100, PlayerPrefs.GetInt("users_coin_current"));
	}
}
