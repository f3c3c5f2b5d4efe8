/*
 * Runs the main menu. It shows the coin balance, cycles a two-entry sport carousel, and loads
 * level selection for skiing or the soccer scene. NextSport and PrevSport move currentSport with
 * wraparound and redraw the title, text, image and carousel dots from sportsInfo. Start links
 * sportsInfo to the two entries and looks up the Analytics and SessionM objects by name.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
	public UILabel ScoreText;
    public GameObject aboutLM;
    public UILabel sportsInfoLabel;
    public UILabel sportsTitleLabel;
    public UISprite sportsImage;
    public UISprite[] carouselSprites;

    private SessionMManager sessionM;
    private SessionM_Achievements achievement;
    private AnalyticsHelper analytics;

    private int currentSport = 0;
    /// <summary>
    /// Entry layout read by DisplayCurrentSport: [0] title, [1] description, [2] sprite name for
    /// sportsImage.
    /// </summary>
    private string[] skiingInfo = new string[] {
        "SKIING", 
        "Try your hand at navigating this downhill mountain race. Try to jump and collect coins without falling to earn points and climb the leaderboard!",
        "ScreenShot"
    };

    private string[] soccerInfo = new string[] {
        "SOCCER", 
        "Try to score as many goals as you can. Time your kicks perfectly and outmart the goalie!",
        "Soccer"
    };
    
    /// <summary>
    /// Filled in Start, so index 0 is skiing and index 1 is soccer; currentSport indexes into it.
    /// </summary>
    private string[][] sportsInfo = new string[2][];

    void Start()
    {
        analytics = GameObject.Find("Analytics").GetComponent<AnalyticsHelper>();

        sportsInfo[0] = skiingInfo;
        sportsInfo[1] = soccerInfo;

        int usersCurrentCoins = PlayerPrefs.GetInt("users_coin_current", 0);
        ScoreText.text = usersCurrentCoins.ToString() + " PTS";

        sessionM = GameObject.Find("SessionM").GetComponent<SessionMManager>();
        achievement = GameObject.Find("SessionM").GetComponent<SessionM_Achievements>();

        // Grants the 1000-score achievement from the lifetime total, in the same way as
        // LevelSelectManager.
        if (PlayerPrefs.GetInt("users_coin_total", 0) >= 1000)
            achievement.Skiing_Achievement(SessionM_Achievements.Achievement_Skiing.ski_score_1000, true);
    }

    public void HideMenu()
    {
        this.transform.GetChild(0).gameObject.SetActive(false);
    }

    public void ShowMenu()
    {
        this.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void LoadGame()
    {
        // Index 0 (skiing) goes through level selection; any other index loads soccer.
        if (currentSport == 0)
        {
            LoadLevelSelect();
        }
        else
        {
            LoadSoccer();
        }
    }

    public void SessionM()
    {
        analytics.ChangeTrackingEVar(7, "mSession");
        analytics.TrackCustomAppState("mSession");
        sessionM.DisplayPortal();
    }

    public void LoadLevelSelect()
    {
        Application.LoadLevel("Level Selection");
    }

    public void LoadSoccer()
    {
        Application.LoadLevel("Soccer Mini Game");
    }

    public void ShowAboutLM()
    {
        CreatePanel(aboutLM);
    }

    public void NextSport()
    {
        currentSport++;
        // Wraps around: with two sports, moving from 1 to 2 becomes 0, and PrevSport turns -1 into
        // 1.
        if (currentSport >= sportsInfo.Length)
            currentSport = 0;

        DisplayCurrentSport();
    }

    public void PrevSport()
    {
        currentSport--;
        if (currentSport < 0)
            currentSport = sportsInfo.Length - 1;

        DisplayCurrentSport();
    }

    private void DisplayCurrentSport()
    {
        sportsTitleLabel.text = sportsInfo[currentSport][0];
        sportsInfoLabel.text  = sportsInfo[currentSport][1];
        sportsImage.spriteName = sportsInfo[currentSport][2];
        int count = 0;
        // The dot at the same index as currentSport is filled and the rest are empty; dots beyond
        // the number of sports stay empty.
        foreach (UISprite item in carouselSprites) {
			if(count == currentSport) {
				item.spriteName = "carouselFilled";
			} else {
				item.spriteName = "carouselEmpty";				
			}
			count++;
		}
    }

    private void CreatePanel(GameObject panel)
    {
        GameObject thisMenu = (GameObject)Instantiate(panel, Vector3.zero, Quaternion.identity);
        // The panel is placed under this menu's parent, and its local scale and position are reset
        // because assigning parent keeps world values.
        thisMenu.transform.parent = this.transform.parent;
        thisMenu.transform.localScale = Vector3.one;
        thisMenu.transform.localPosition = Vector3.zero;
    }

    void OnApplicationQuit()
    {
        // On quit, both audio settings are written as 0, which OptionsScreen reads as on.
        PlayerPrefs.SetInt("app_music_volume", 0);
        PlayerPrefs.SetInt("app_soundfx_volume", 0);
        PlayerPrefs.Save();
    }
}
