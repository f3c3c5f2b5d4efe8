/*
 * Manages the options panel. It sets the starting state of the music and sound toggles from
 * PlayerPrefs, writes the choices back when they change, and swaps between the options, help and
 * license windows. Each screen or external page that opens is reported to analytics, and the quote
 * link also grants a SessionM achievement.
 */
using UnityEngine;

public class OptionsScreen : MonoBehaviour 
{
    private AnalyticsHelper analytics;
    private SessionM_Achievements achievement;

    [SerializeField]
    private UIToggle MusicOn;
    [SerializeField]
    private UIToggle MusicOff;
    [SerializeField]
    private UIToggle SoundFxOn;
    [SerializeField]
    private UIToggle SoundFxOff;
    
    public GameObject helpWindow;
    public GameObject apacheWindow;

    void Start()
    {
        analytics = GameObject.Find("Analytics").GetComponent<AnalyticsHelper>();
        achievement = GameObject.Find("SessionM").GetComponent<SessionM_Achievements>();

        // Stored 0 means on and 1 off; a missing key defaults to 0, on, as AudioManager reads it.
        // Only startsActive is set, which gives the toggles their initial state.
        if (PlayerPrefs.GetInt("app_music_volume", 0) == 0)
        {
            MusicOn.startsActive = true;            
            MusicOff.startsActive = false;
        }
        else
        {
            MusicOn.startsActive = false;
            MusicOff.startsActive = true;
        }

        if (PlayerPrefs.GetInt("app_soundfx_volume", 0) == 0)
        {
            SoundFxOn.startsActive = true;
            SoundFxOff.startsActive = false;
        }
        else
        {
            SoundFxOn.startsActive = false;
            SoundFxOff.startsActive = true;
        }
    }

    /// <summary>
    /// Writes 0 (on) and saves at once, like the other three toggle handlers.
    /// </summary>
    public void TurnMusic_On()
    {
        PlayerPrefs.SetInt("app_music_volume", 0);
        PlayerPrefs.Save();
    }

    public void TurnMusic_Off()
    {
        PlayerPrefs.SetInt("app_music_volume", 1);
        PlayerPrefs.Save();
    }

    public void TurnSoundFX_On()
    {
        PlayerPrefs.SetInt("app_soundfx_volume", 0);
        PlayerPrefs.Save();
    }

    public void TurnSoundFX_Off()
    {
        PlayerPrefs.SetInt("app_soundfx_volume", 1);
        PlayerPrefs.Save();
    }

    public void HideOptions()
    {
        this.transform.GetChild(0).gameObject.SetActive(false);
    }

    public void ShowOptions()
    {
        analytics.ChangeTrackingEVar(7, "Options");
        analytics.TrackCustomAppState("Options");

        // Closing the help and license windows here means that returning through CloseHelp or
        // CloseApacheLicense leaves only the options panel visible.
        helpWindow.SetActive(false);
        apacheWindow.SetActive(false);
        this.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void OpenHelp()
    {
        // The options panel is hidden before help appears; closing help goes back through
        // ShowOptions, which logs "Options" again.
        HideOptions();
        
        helpWindow.SetActive(true);
        analytics.ChangeTrackingEVar(7, "Help");
        analytics.TrackCustomAppState("Help");
    }

    public void CloseHelp()
    {
        ShowOptions();
    }

    public void OpenPrivacyPolicy()
    {
        analytics.ChangeTrackingEVar(7, "Privacy_Policy");
        analytics.TrackCustomAppState("Privacy_Policy");
        // Opens the privacy page in the system browser after the screen view is logged.
        Application.OpenURL("http://www.insurer.example/privacy");
    }

    public void OpenApacheLicense()
    {
        HideOptions();
        apacheWindow.SetActive(true);
    }

    public void CloseApacheLicense()
    {
        ShowOptions();
    }

    public void GetAQuote()
    {
        // Grants the quote achievement before logging the view and opening the quote page.
        achievement.Standard_Achievement(SessionM_Achievements.Achievement_Standard.get_quote);
        analytics.ChangeTrackingEVar(7, "Get_Quote");
        analytics.TrackCustomAppState("Get_Quote");
        Application.OpenURL("http://mobile.insurer.example/quote");
    }

    void OnApplicationQuit()
    {
        // On quit, both audio settings are reset to 0 (on), the same as in MainMenuManager.
        PlayerPrefs.SetInt("app_music_volume", 0);
        PlayerPrefs.SetInt("app_soundfx_volume", 0);
        PlayerPrefs.Save();
    }
}
