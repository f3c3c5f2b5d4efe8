using UnityEngine;

/// <summary>
/// In-level HUD: first-run help, objective panel and pause menu. Pause works only while PLAYING;
/// resume, restart and quit only while PAUSED.
/// </summary>
public class HudManager : MonoBehaviour 
{
    // HUD Game Objects
    [SerializeField]
    private GameObject HelpMenu;
    [SerializeField]
    private GameObject Objective;
    [SerializeField]
    private GameObject PauseMenu;
    
    // Scripts
    [SerializeField]
    private GameStartup sc_GameStartup;
    private GameController sc_GameController;
    private SkierController sc_SkierController;

    // States
    private bool gamePaused;

	void Awake()
    {
        Debug.Log("HUDCENTER AWAKE");

        sc_GameController = GameObject.Find("Game Controller").GetComponent<GameController>();
        sc_SkierController = GameObject.FindGameObjectWithTag("Player").GetComponent<SkierController>();
	}
	
	void Start ()
    {
        // First time opening of app pointing to level 1
        Debug.Log("HUDCENTER START");

        if (Application.loadedLevelName == "Level_1")
        {
            // A missing key (read as 1) marks the first launch and is changed to 2, so help shows
            // once. Any other value goes straight to the objective.
            if (PlayerPrefs.GetInt("app_first_open", 1) == 1)
            {
                Debug.Log("1");
                // This is the first time you are being asked to open this application
                HelpMenu.SetActive(true);
                PlayerPrefs.SetInt("app_first_open", 2);
                PlayerPrefs.Save();
            }
            else
            {
                // All after open, you should be shown the story line.
                Destroy(HelpMenu);
                Objective.SetActive(true);

                Debug.Log("2");
            }
        }
        else
        {
            // OR if you selected another level to play.
            Destroy(HelpMenu);
            Objective.SetActive(true);
        }

        // Make sustain the Pause menu disappearance
        PauseMenu.SetActive(false);
	}

    public void PauseGame() 
    {
        // Ignored unless the game is PLAYING, so a second pause or a pause before start does
        // nothing.
        if (sc_GameController.GameState != GameController.GameStatus.PLAYING)
            return;       

        gamePaused = true;
        sc_GameController.GameState = GameController.GameStatus.PAUSED;
        sc_SkierController.Pause();

        PauseMenu.SetActive(true);
    }

    public void ResumeGame()
    {
        if (sc_GameController.GameState != GameController.GameStatus.PAUSED)
            return;

        gamePaused = false;
        sc_GameController.GameState = GameController.GameStatus.PLAYING;
        sc_SkierController.UnPause();

        PauseMenu.SetActive(false);

    }

    public void RestartGame()
    {
        if (sc_GameController.GameState != GameController.GameStatus.PAUSED)
            return;

        // Scene name stored by LevelSelectManager.LoadGame, so restart reloads the level being
        // played.
        string levelToLoad = PlayerPrefs.GetString("level_loaded", "Level_1");
        Application.LoadLevel(levelToLoad);
    }

    public void QuitGame()
    {
        if (sc_GameController.GameState != GameController.GameStatus.PAUSED)
            return;

        Application.LoadLevel("Level Selection");
    }

    public void PlayGame()
    {
        sc_GameStartup.StartGame = true;

        // Destroyed rather than hidden; it is not shown again in this scene.
        Destroy(Objective);        
    }

    public void Next()
    {
        Destroy(HelpMenu);
        Objective.SetActive(true);
    }
}
