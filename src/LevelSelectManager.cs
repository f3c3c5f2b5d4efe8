/*
 * Drives the level selection scene. It shows the coin balance, unlocks tiles up to the saved
 * "level_unlocked" count, switches between the level list and the equipment panel, and loads the
 * chosen level. Tiles write their scene name into LevelToLoad through LevelItemHandler.SetLevel,
 * and LoadGame reads it. Objects named "Analytics" and "SessionM" must exist in the scene.
 */
using UnityEngine;

public class LevelSelectManager : MonoBehaviour 
{
	public UILabel ScoreText;
    public bool ManualLevelLockReset = false;
    public GameObject aboutLM;
    public LevelItemHandler[] levelItems;
    public GameObject levelSelectActive;
    public GameObject equipmentUpgradeActive;

    /// <summary>
    /// "ERROR" means no tile has been chosen yet; LoadGame then loads Level_1.
    /// </summary>
    [HideInInspector]
    public string LevelToLoad = "ERROR";

    private AnalyticsHelper analytics;
    private SessionMManager sessionM;
    private SessionM_Achievements achievement;

    void Start()
    {
        analytics = GameObject.Find("Analytics").GetComponent<AnalyticsHelper>();
        analytics.ChangeTrackingEVar(7, "Level_Selection");
        analytics.TrackCustomAppState("Level Selection");


        sessionM = GameObject.Find("SessionM").GetComponent<SessionMManager>();
        achievement = GameObject.Find("SessionM").GetComponent<SessionM_Achievements>();

        // Uses the lifetime "users_coin_total", not the spendable current balance shown below.
        if (PlayerPrefs.GetInt("users_coin_total", 0) >= 1000)
            achievement.Skiing_Achievement(SessionM_Achievements.Achievement_Skiing.ski_score_1000, true);

        int usersCurrentCoins = PlayerPrefs.GetInt("users_coin_current");
        ScoreText.text = usersCurrentCoins.ToString() + " PTS";

        // Clears only the star records for each tile; "level_unlocked" stays as it is.
        if (ManualLevelLockReset)
        {
            for (int i = 0; i < levelItems.Length; i++)
            {
                PlayerPrefs.DeleteKey("level_" + (i + 1) + "_stars");
            }

            PlayerPrefs.Save();
        }

        // Seeding the key before the loop keeps level 1 open on the first visit.
        if (!PlayerPrefs.HasKey("level_unlocked"))
        {
            PlayerPrefs.SetInt("level_unlocked", 1);
            PlayerPrefs.Save();
        }
        
        // Tile i shows level i + 1 and is unlocked while i < level_unlocked; with level_unlocked
        // 3, tiles 1 to 3 are open and the rest are locked.
        for (int i = 0; i < levelItems.Length; i++)
        {
            if (i < PlayerPrefs.GetInt("level_unlocked"))
                levelItems[i].UpdateLevelItem((i + 1), false, this);
            else
                levelItems[i].UpdateLevelItem((i + 1), true, this);
        }
    }

    public void DisplayLevelSelect()
    {
        equipmentUpgradeActive.SetActive(false);
        levelSelectActive.SetActive(true);
    }

    public void SessionM()
    {
        sessionM.DisplayPortal();
    }

    public void DisplayEquipment()
    {
        analytics.ChangeTrackingEVar(7, "SkiGame_Purchase_Equipment");
        analytics.TrackCustomAppState("SkiGame_Purchase_Equipment");

        equipmentUpgradeActive.SetActive(true);
        levelSelectActive.SetActive(false);
    }

    public void LoadGame()
    {
        // The scene is also stored as "level_loaded", which HudManager.RestartGame reads to reload
        // the same level.
        if (LevelToLoad == "ERROR")
        {
            PlayerPrefs.SetString("level_loaded", "Level_1");
            Application.LoadLevel("Level_1");

            analytics.ChangeTrackingEVar(6, "1");
        }
        else
        {
            PlayerPrefs.SetString("level_loaded", LevelToLoad);
            Application.LoadLevel(LevelToLoad);

            analytics.ChangeTrackingEVar(6, LevelToLoad);
        }

        PlayerPrefs.Save();
    }

    public void MainMenu()
    {
        Application.LoadLevel("Main Menu");
    }

    public void ShowAboutLM()
    {
        Debug.Log("Show About Page");

        // Assigning transform.parent keeps world position and scale, so local scale and position
        // are reset afterwards to fit the new parent.
        GameObject thisMenu = (GameObject)Instantiate(aboutLM, Vector3.zero, Quaternion.identity);
        thisMenu.transform.parent = this.transform.parent;
        thisMenu.transform.localScale = Vector3.one;
        thisMenu.transform.localPosition = Vector3.zero;
    }

    public void ShowLevelSelect()
    {
        // Only the first child is toggled; the manager's own object stays active.
        this.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void HideLevelSelect()
    {
        this.transform.GetChild(0).gameObject.SetActive(false);
    }

	public void ToggleButton()
	{
        Debug.Log("Toggle");
	}
}
