/*
 * Shows the splash for SplashScreenTime seconds, calls openKit.ShowFacebookPage, waits frame by
 * frame until openKit.OpenKitLogin is true, then loads levelToLoad.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour
{
    [SerializeField]
    private OK_Splash openKit;

    public float SplashScreenTime = 3f;
    public string levelToLoad = string.Empty;
    private float defaultTime = 3f;
	
	void Start()
    {
        // A time of zero falls back to the 3-second default.
        if (SplashScreenTime == 0f)
            SplashScreenTime = defaultTime;

        StartCoroutine(SplashTimer());
	}

    IEnumerator SplashTimer()
    {
        yield return new WaitForSeconds(SplashScreenTime);

        openKit.ShowFacebookPage();

        while (!openKit.OpenKitLogin)
        {
            yield return null;
        }

        Debug.Log("Load scene: " + levelToLoad);
        Application.LoadLevel(levelToLoad);
    }
}
