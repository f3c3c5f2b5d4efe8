using System.Linq;
using UnityEngine;
using Xunit;

public class SoccerTests : Play
{
	static string[] Icons { get { return Find("Ball Icons").GetComponentsInChildren<UISprite>().Select(s => s.spriteName).ToArray(); } }

	static void Round(float aim)
	{
		Run("wait " + aim, "click Touch Area Soccer_GameManager.ScreenTouched", "wait 0.3", "click Touch Area Soccer_GameManager.ScreenTouched", "wait 1.2");
	}

	[Fact]
	public void TenRoundsEndOnTheCertificateWithCoinsSavedAndSentAndReplayStartsAgain()
	{
		PlayerPrefs.SetInt("users_coin_current", 5);
		PlayerPrefs.SetInt("users_coin_total", 50);
		OpenKit.OKManager.ShowLoginToOpenKitWithDismissCallback(() => { });
		Run("load Soccer Mini Game", "wait 0.1", "click Play Soccer_GameManager.HideHelpMenu");
		SoccerBall ball = Find<SoccerBall>("Soccer Ball");
		int streak = 0, expected = 0;
		for (int i = 0; i < 10; i++)
		{
			Round(1f);
			streak = Icons[i] == "soccergame_ball" ? streak + 1 : 0;
			expected += 100 * streak;
			if (i < 9) Assert.Equal(System.Math.Max(0.5f, 2.5f - 0.35f * streak), (float)Field(ball, "currentSlideTime"), 3);
		}
		Assert.Equal(expected, Find<Soccer_Scoring>("Scoring").Score);
		Assert.True(Logged("Sound: Soccer_Cheer_Final"));
		Run("wait 2.1");
		int score = Find<Soccer_Scoring>("Scoring").Score;
		int made = Icons.Count(s => s == "soccergame_ball");
		int coins = Mathf.CeilToInt(score / 100f);
		Assert.InRange(made, 3, 9);
		Assert.Equal(10 - made, Icons.Count(s => s == "soccergame_ball_miss"));
		Assert.Equal(Vector3.zero, Find("End Game").transform.localPosition);
		Assert.Equal(score.ToString(), Text("Players Score"));
		Assert.Equal(made + "/10", Text("Players Shots"));
		Assert.Equal(coins.ToString(), Text("Players Coins"));
		Assert.Equal(5 + coins, PlayerPrefs.GetInt("users_coin_current"));
		Assert.Equal(50 + coins, PlayerPrefs.GetInt("users_coin_total"));
		Assert.True(Logged("Stats server received: users_coin_current=" + (5 + coins) + "&users_coin_total=" + (50 + coins)));
		Run("click Leaderboard Soccer_Leaderboard.ShowLeaderboards");
		Assert.True(Logged("Leaderboard 1242: " + score));
		Assert.True(Logged(score >= 1000 ? "SessionM action: soccer_score_1000" : "SessionM action: soccer_score_250"));
		Run("click Replay Soccer_GameManager.ReplayGame", "wait 2.1");
		Assert.Equal(new Vector3(0f, 750f, 0f), Find("End Game").transform.localPosition);
		Assert.Equal("0", Text("Score"));
		Assert.All(Icons, s => Assert.Equal("soccergame_ball_empty", s));
		Round(1f);
		Assert.NotEqual("soccergame_ball_empty", Icons[0]);
		Run("click Quit Soccer_GameManager.QuitGame", "wait 0.1");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TapsWaitForTheHelpAndAWideShotIsMissed()
	{
		Run("load Soccer Mini Game", "wait 0.1", "click Touch Area Soccer_GameManager.ScreenTouched", "wait 0.5");
		Assert.False(Find<SoccerBall>("Soccer Ball").SelectedPosition);
		Run("click Play Soccer_GameManager.HideHelpMenu");
		Assert.False(Active("Help Menu"));
		Run("wait 1.8", "click Touch Area Soccer_GameManager.ScreenTouched", "wait 0.5");
		Soccer_PowerUpBar bar = Find<Soccer_PowerUpBar>("Power Bar");
		Assert.InRange(bar.Power, 0.45f, 0.55f);
		Assert.Equal(bar.Power, Find("Fill").transform.localScale.x);
		Run("wait 0.7");
		Assert.InRange(bar.Power, 0.75f, 0.85f);
		Run("click Touch Area Soccer_GameManager.ScreenTouched", "wait 1.2");
		Assert.Equal("soccergame_ball_miss", Icons[0]);
		Assert.True(Logged("Sound: Soccer_Aww"));
		Assert.True(Logged("Sound: Soccer_Kick"));
		Assert.Equal("0", Text("Score"));
	}
}
