using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashShowsTheSignInPageThenSigningInOpensTheMainMenu()
	{
		Run("load Splash", "wait 2.9");
		Assert.False(Active("Facebook Page"));
		Run("wait 0.2", "click Contest Details OK_Splash.ViewContestDetails", "click Sign In OK_Splash.SignIn", "wait 0.1");
		Assert.True(Logged("Analytics state: Connect_with_Facebook"));
		Assert.True(Logged("OpenURL: http://www.contest-sponsor.example/contest/disclosure"));
		Assert.True(Logged("Analytics event: event11 eVar5=Facebook"));
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashSkipsThePageWhenSignedInAndClosingItAlsoGoesOn()
	{
		Run("load Splash", "wait 3.1", "click Close OK_Splash.HideFacebookPage", "wait 0.1");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		OpenKit.OKManager.ShowLoginToOpenKitWithDismissCallback(() => { });
		Run("load Splash", "wait 3.1");
		Assert.True(Logged("User is already logged in!"));
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuShowsCoinsSwitchesSportsAndLoadsTheChosenGame()
	{
		PlayerPrefs.SetInt("users_coin_current", 350);
		PlayerPrefs.SetInt("users_coin_total", 1200);
		Run("load Main Menu", "wait 0.1", "click Previous MainMenuManager.PrevSport");
		Assert.Equal("350 PTS", Text("Score"));
		Assert.True(Logged("SessionM action: ski_score_1000"));
		Assert.Equal("SOCCER", Text("Sport Title"));
		Assert.Equal("Soccer", Find<UISprite>("Sport Image").spriteName);
		Assert.Equal("carouselFilled", Find<UISprite>("Dot 2").spriteName);
		Run("click About MainMenuManager.ShowAboutLM", "click Rewards MainMenuManager.SessionM", "click Play MainMenuManager.LoadGame", "wait 0.1");
		Assert.True(Logged("SessionM presents: Portal"));
		Assert.Equal("Soccer Mini Game", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuWrapsForwardToSkiingAndHidesItsPanel()
	{
		Run("load Main Menu", "wait 0.1", "click Next MainMenuManager.NextSport", "click Next MainMenuManager.NextSport");
		Assert.Equal("SKIING", Text("Sport Title"));
		Assert.Equal("carouselEmpty", Find<UISprite>("Dot 2").spriteName);
		Run("click About MainMenuManager.ShowAboutLM");
		Assert.Equal("UI Root", Find("About(Clone)").transform.parent.name);
		Run("click Play MainMenuManager.HideMenu");
		Assert.False(Active("Menu Panel"));
		Assert.False(Logged("ski_score_1000"));
		Run("click Options MainMenuManager.ShowMenu", "click Play MainMenuManager.LoadGame", "wait 0.1");
		Assert.Equal("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsSaveTheSwitchesAndShowThemNextTime()
	{
		Run("load Main Menu", "wait 0.1", "click Options OptionsScreen.ShowOptions", "wait 0.1");
		Assert.True(Find<UIToggle>("MusicOn").value);
		Assert.True(Find<UIToggle>("SoundFxOn").value);
		Run("click MusicOff OptionsScreen.TurnMusic_Off", "click SoundFxOff OptionsScreen.TurnSoundFX_Off", "load Main Menu", "wait 0.1", "click Options OptionsScreen.ShowOptions", "wait 0.1");
		Assert.True(Find<UIToggle>("MusicOff").value);
		Assert.False(Find<UIToggle>("SoundFxOn").value);
		Run("click MusicOn OptionsScreen.TurnMusic_On");
		Assert.Equal(0, PlayerPrefs.GetInt("app_music_volume"));
		Assert.Equal(1, PlayerPrefs.GetInt("app_soundfx_volume"));
	}

	[Fact]
	public void OptionsOpenHelpLicenceAndLinks()
	{
		Run("load Main Menu", "wait 0.1", "click Options OptionsScreen.ShowOptions", "click Help OptionsScreen.OpenHelp");
		Assert.True(Active("Help Window"));
		Assert.False(Active("Options Panel"));
		Run("click Close Help OptionsScreen.CloseHelp", "click License OptionsScreen.OpenApacheLicense");
		Assert.True(Active("License Window"));
		Run("click Close License OptionsScreen.CloseApacheLicense");
		Assert.True(Active("Options Panel"));
		Assert.False(Active("License Window"));
		Run("click Privacy Policy OptionsScreen.OpenPrivacyPolicy", "click Get A Quote OptionsScreen.GetAQuote");
		Assert.True(Logged("OpenURL: http://www.insurer.example/privacy"));
		Assert.True(Logged("OpenURL: http://mobile.insurer.example/quote"));
		Assert.True(Logged("SessionM action: get_quote"));
		Assert.True(Logged("Analytics state: Get_Quote eVar7=Get_Quote"));
	}

	[Fact]
	public void RewardsRegisterTheCallbackLogAchievementsAndShowThePortal()
	{
		Run("load Level Selection", "wait 0.1");
		Assert.Same(Find<SessionMManager>("SessionM"), Field(SessionM.GetInstance(), "callback"));
		Run("click Rewards LevelSelectManager.SessionM", "load Main Menu", "wait 0.1");
		Assert.Equal(1, Count("SessionM presents: Portal"));
		Assert.Single(EngineHost.All, g => g.name == "SessionM");
		// An unlock without display at once is presented through the callback, once.
		Run("click Options OptionsScreen.ShowOptions", "click Get A Quote OptionsScreen.GetAQuote");
		int action = EngineHost.Lines.IndexOf("SessionM action: get_quote");
		Assert.Equal("SessionM presents: Achievement get_quote", EngineHost.Lines[action + 1]);
		Assert.Equal(1, Count("SessionM presents: Achievement"));
	}
}
