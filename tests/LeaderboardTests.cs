using UnityEngine;
using Xunit;

public class LeaderboardTests : Play
{
	[Fact]
	public void MainMenuBoardsAskForSignInThenShowEveryBoard()
	{
		Run("load Main Menu", "wait 0.1", "click Leaderboards OK_MainMenu_Leaderboards.ShowLeaderboards");
		Assert.True(Active("Leaderboard Sign In"));
		Assert.False(Logged("Analytics state: Leaderboard"));
		Run("click Close Sign In OK_MainMenu_Leaderboards.HideLoginPage");
		Assert.False(Active("Leaderboard Sign In"));
		Run("click Leaderboards OK_MainMenu_Leaderboards.ShowLeaderboards", "click Sign In OK_MainMenu_Leaderboards.SignIn");
		Assert.False(Active("Leaderboard Sign In"));
		Assert.True(Logged("Leaderboards: 0"));
		Run("click Leaderboards OK_MainMenu_Leaderboards.ShowLeaderboards");
		Assert.True(Logged("Analytics state: Leaderboard eVar7=Leaderboard"));
	}

	[Fact]
	public void LevelBoardFollowsTheSavedLevelAndKeepsOnlyANewBest()
	{
		PlayerPrefs.SetString("level_loaded", "Level_3");
		Run("load Level_3", "wait 0.1", "click Leaderboard OK_Level_Leaderboard.SetData 90", "wait 0.1");
		Assert.False(Logged("Score submitted"));
		Run("click Leaderboard OK_Level_Leaderboard.ShowLeaderboards", "click Sign In OK_Level_Leaderboard.SignIn");
		Assert.True(Logged("Leaderboard 1245: "));
		Run("click Leaderboard OK_Level_Leaderboard.SetData 120", "wait 0.1", "click Leaderboard OK_Level_Leaderboard.SetData 120", "wait 0.1",
			"click Leaderboard OK_Level_Leaderboard.SetData 100", "wait 0.1", "click Leaderboard OK_Level_Leaderboard.SetData 121", "wait 0.1",
			"click Leaderboard OK_Level_Leaderboard.ShowLeaderboards");
		Assert.True(Logged("Score is not best! Leaderboard: 120  Current: 100"));
		Assert.True(Logged("Score is not best! Leaderboard: 120  Current: 120"));
		Assert.True(Logged("Leaderboard 1245: 121, 120"));
	}

	[Fact]
	public void LevelTenAndAnUnsavedLevelUseTheirOwnBoards()
	{
		OpenKit.OKManager.ShowLoginToOpenKitWithDismissCallback(() => { });
		Run("load Level_1", "wait 0.1", "click Leaderboard OK_Level_Leaderboard.SetData 5", "wait 0.1");
		PlayerPrefs.SetString("level_loaded", "Level_10");
		Run("load Level_10", "wait 0.1", "click Leaderboard OK_Level_Leaderboard.SetData 7", "wait 0.1", "click Leaderboard OK_Level_Leaderboard.ShowLeaderboards");
		Assert.True(Logged("Leaderboard 1252: 7"));
		Run("load Main Menu", "wait 0.1", "click Leaderboards OK_MainMenu_Leaderboards.ShowLeaderboards");
		Assert.True(Logged("Leaderboard 1243: 5"));
	}

	[Fact]
	public void SoccerBoardTakesTheFinalScoreWhenSignedIn()
	{
		Run("load Soccer Mini Game", "wait 0.1", "click Leaderboard Soccer_Leaderboard.ShowLeaderboards");
		Assert.True(Active("Leaderboard Sign In"));
		Run("click Sign In Soccer_Leaderboard.SignIn");
		Find<Soccer_Leaderboard>("Soccer Leaderboard").CurrentScore = 300;
		Find<Soccer_Leaderboard>("Soccer Leaderboard").CurrentScore = 200;
		Run("wait 0.1", "click Leaderboard Soccer_Leaderboard.ShowLeaderboards");
		Assert.True(Logged("Score is not best! Leaderboard: 300  Current: 200"));
		Assert.True(Logged("Leaderboard 1242: 300"));
	}
}
