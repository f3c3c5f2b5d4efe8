/*
 * Sets up one level-select tile: its number, its medals from the saved star count and its locked
 * state. When the tile is chosen, it passes its scene name back to LevelSelectManager.
 */
using UnityEngine;

public class LevelItemHandler : MonoBehaviour 
{
    private LevelSelectManager manager;
    private string SceneToLoad;

    public UILabel levelLabel;
    public UISprite bronzeSprite;
    public UISprite silverSprite;
    public UISprite goldSprite;
    public UISprite lockIcon;
	
    public void UpdateLevelItem(int levelNumber, bool isLocked, LevelSelectManager _manager)
    {
        manager = _manager;
        levelLabel.text = levelNumber.ToString();
        SceneToLoad = "Level_" + levelNumber.ToString();

        // Medals are cleared first and then shown cumulatively: 2 stars show bronze and silver,
        // and gold needs exactly 3.
        bronzeSprite.gameObject.SetActive(false);
        silverSprite.gameObject.SetActive(false);
        goldSprite.gameObject.SetActive(false);

        // Medal Earned ?
        string levelKey = "level_" + levelNumber.ToString() + "_stars";
        if (PlayerPrefs.HasKey(levelKey))
        {
            int starsEarned = PlayerPrefs.GetInt(levelKey);
            if (starsEarned >= 1)
            {
                bronzeSprite.gameObject.SetActive(true);
            }
            if (starsEarned >= 2)
            {
                silverSprite.gameObject.SetActive(true);
            }
            if (starsEarned == 3)
            {
                goldSprite.gameObject.SetActive(true);
            }
        }

        // Can you play it?
        if (isLocked)
        {
            lockIcon.gameObject.SetActive(true);
            // Disabling the collider stops a locked tile from receiving clicks.
            this.collider.enabled = false;
        }
        else
        {
            lockIcon.gameObject.SetActive(false);
            this.collider.enabled = true;
        }
    }

    /// <summary>
    /// Needs UpdateLevelItem to have run first, since that sets manager; it stores a name such as
    /// "Level_3" for LoadGame to read.
    /// </summary>
    public void SetLevel()
    {
        manager.LevelToLoad = SceneToLoad;        
    }
}
