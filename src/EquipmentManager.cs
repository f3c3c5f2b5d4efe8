/*
 * Runs the equipment upgrade screen for three items (skis, boots and suit), each with a level from
 * 0 to 3 kept in PlayerPrefs. Start loads each saved level into its i_ field and calls the
 * matching Set*ToLevel method. That method refreshes the labels, stat text and border sprite,
 * saves the level and sets up the upgrade button. The public Upgrade* methods check the coin
 * balance with CanUpgrade, deduct the cost through UpdateTotalCoins, raise the level and redraw
 * the item; if the player cannot afford it, the coin label flickers red instead. Unlocking levels
 * 2 and 3 also depends on levelsCompleted, which is read from "level_unlocked".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EquipmentManager : MonoBehaviour
{
    /// <summary>
    /// Selects which item's table and button the shared helpers DetermineStat, CostOfItem and
    /// ChangeUpgradeButton work on.
    /// </summary>
    private enum UpgradeItem { Ski, Boot, Suit }

    public UILabel UsersCoins; 
    
    // SKIS DISPLAY
    public UILabel skisLevelDisplay;
    public UILabel skisLevel;
    public UILabel skisStat;
    public UILabel skisNextLevel;
    public UISprite skisBorder;

    // BOOTS DISPLAY
    public UILabel bootsLevelDisplay;
    public UILabel bootsLevel;
    public UILabel bootsStat;
    public UILabel bootsNextLevel;
    public UISprite bootsBorder;

    // SUITS DISPLAY
    public UILabel suitLevelDisplay;
    public UILabel suitLevel;
    public UILabel suitStat;
    public UILabel suitNextLevel;
    public UISprite suitBorder;
    
    // BUTTONS
    public UIButton btn_upgradeBoots;
    public UIButton btn_upgradeSkis;
    public UIButton btn_upgradeSuit;

    /// <summary>
    /// Indexed directly by item level, so the level must be 0 to 3: level 0 uses "noBorder" and
    /// level 3 uses "goldBorder".
    /// </summary>
    private string[] borderColors = new string[] {
        "noBorder", "bronzeBorder", "silverBorder", "goldBorder"
    };
    
    /// <summary>
    /// Current level of each item (0 to 3); the Upgrade* methods advance it and the Set*ToLevel
    /// methods write it to PlayerPrefs.
    /// </summary>
    private int i_skisLevel;
    private int i_bootsLevel;
    private int i_suitLevel;

    /// <summary>
    /// Number of unlocked levels; LevelUpIsAvailable compares it with 4 and 8.
    /// </summary>
    private int levelsCompleted = 1;

    private AnalyticsHelper analytics;
	
	void Start ()
    {
        analytics = GameObject.Find("Analytics").GetComponent<AnalyticsHelper>();

        // Must be read before the Set*ToLevel calls below, because they call LevelUpIsAvailable,
        // which uses this value.
        levelsCompleted = PlayerPrefs.GetInt("level_unlocked", 1);

        // Without a saved key the field keeps its default of 0, and SetSkisToLevel(0) both renders
        // and saves level 0.
        if (PlayerPrefs.HasKey("SkisLevel"))
        {
            i_skisLevel = PlayerPrefs.GetInt("SkisLevel");
            SetSkisToLevel(PlayerPrefs.GetInt("SkisLevel"));           
        }
        else
        {
            SetSkisToLevel(0);
        }

        if (PlayerPrefs.HasKey("BootsLevel"))
        {
            i_bootsLevel = PlayerPrefs.GetInt("BootsLevel");
            SetBootsToLevel(PlayerPrefs.GetInt("BootsLevel"));
        }
        else
        {
            SetBootsToLevel(0);
        }

        if (PlayerPrefs.HasKey("SuitLevel"))
        {
            i_suitLevel = PlayerPrefs.GetInt("SuitLevel");
            SetSuitToLevel(PlayerPrefs.GetInt("SuitLevel"));
        }
        else
        {
            SetSuitToLevel(0);
        }
	}

    /// <summary>
    /// Displays levels counting from 1, so stored level 0 shows "1" and level 3 shows "4". Every
    /// call also writes and saves the level in PlayerPrefs.
    /// </summary>
    private void SetSkisToLevel(int level)
    {
        UpgradeItem item = UpgradeItem.Ski;

        skisLevelDisplay.text = (level + 1).ToString();
        skisLevel.text  = "Level: " + (level + 1);
        skisStat.text   = DetermineStat(item, level);

        // States the requirement for the next level; it matches LevelUpIsAvailable (level 1 needs
        // 4 completed levels, level 2 needs 8).
        if (level == 1)
            skisNextLevel.text = "Next Level: Complete Level 4";
        else if (level == 2)
            skisNextLevel.text = "Next Level: Complete Level 8";
        else
            skisNextLevel.text = string.Empty;

        skisBorder.spriteName = borderColors[level];
        PlayerPrefs.SetInt("SkisLevel", level);
        PlayerPrefs.Save();
        
        // Level 3 is the top level: the button is disabled, its label becomes "Maxed Out" and the
        // requirement label is hidden.
        if (level >= 3)
        {
            btn_upgradeSkis.isEnabled = false;
            ChangeUpgradeButton(item, true, level);
            skisNextLevel.gameObject.SetActive(false);
        }
        else
        {
            // Example: at level 2 with levelsCompleted 5, the >= 8 check fails, so the button is
            // disabled but still shows the 800 price.
            if (!LevelUpIsAvailable(level))
                btn_upgradeSkis.isEnabled = false;

            ChangeUpgradeButton(item, false, level);
        }
    }

    /// <summary>
    /// Same steps as SetSkisToLevel, using the boots widgets and the "BootsLevel" key.
    /// </summary>
    private void SetBootsToLevel(int level)
    {
        UpgradeItem item = UpgradeItem.Boot;

        bootsLevelDisplay.text = (level + 1).ToString();
        bootsLevel.text  = "Level: " + (level + 1);
        bootsStat.text   = DetermineStat(item, level);

        if (level == 1)    
            bootsNextLevel.text = "Next Level: Complete Level 4";
        else if (level == 2)
            bootsNextLevel.text = "Next Level: Complete Level 8";
        else
            bootsNextLevel.text = string.Empty;

        bootsBorder.spriteName = borderColors[level];
        PlayerPrefs.SetInt("BootsLevel", level);
        PlayerPrefs.Save();
        
        if (level >= 3)
        {
            btn_upgradeBoots.isEnabled = false;
            ChangeUpgradeButton(item, true, level);
            bootsNextLevel.gameObject.SetActive(false);
        }
        else
        {
            if (!LevelUpIsAvailable(level))
                btn_upgradeBoots.isEnabled = false;

            ChangeUpgradeButton(item, false, level);
        }
    }

    /// <summary>
    /// Same steps as SetSkisToLevel, using the suit widgets and the "SuitLevel" key.
    /// </summary>
    private void SetSuitToLevel(int level)
    {
        UpgradeItem item = UpgradeItem.Suit;

        suitLevelDisplay.text = (level + 1).ToString();
        suitLevel.text = "Level: " + (level + 1);
        suitStat.text = DetermineStat(item, level);

        if (level == 1)
            suitNextLevel.text = "Next Level: Complete Level 4";
        else if (level == 2)
            suitNextLevel.text = "Next Level: Complete Level 8";
        else
            suitNextLevel.text = string.Empty;

        suitBorder.spriteName = borderColors[level];
        PlayerPrefs.SetInt("SuitLevel", level);
        PlayerPrefs.Save();

        if (level >= 3)
        {
            btn_upgradeSuit.isEnabled = false;
            ChangeUpgradeButton(item, true, level);
            suitNextLevel.gameObject.SetActive(false);
        }
        else
        {
            if (!LevelUpIsAvailable(level))
                btn_upgradeSuit.isEnabled = false;

            ChangeUpgradeButton(item, false, level);
        }
    }

    // Equip Methods
    public void UpgradeSkis()
    {
        // The cost is taken at the current level before incrementing it. Skis at level 1 with 450
        // coins pay 400, leaving 50, and become level 2. If the player cannot afford it, the label
        // only flickers and nothing is deducted.
        UpgradeItem item = UpgradeItem.Ski;
        if (CanUpgrade(item, i_skisLevel))
        {
            UpdateTotalCoins(false, CostOfItem(item, i_skisLevel));
            i_skisLevel ++;
            SetSkisToLevel(i_skisLevel);
        }
        else
        {
            UpdateTotalCoins(true, 0);
        }
    }

    public void UpgradeBoots()
    {
        UpgradeItem item = UpgradeItem.Boot;
        if (CanUpgrade(item, i_bootsLevel))
        {
            UpdateTotalCoins(false, CostOfItem(item, i_bootsLevel));
            i_bootsLevel ++;
            SetBootsToLevel(i_bootsLevel);
        }
        else
        {
            UpdateTotalCoins(true, 0);
        }
    }

    public void UpgradeSuit()
    {
        UpgradeItem item = UpgradeItem.Suit;
        if (CanUpgrade(item, i_suitLevel))
        {
            UpdateTotalCoins(false, CostOfItem(item, i_suitLevel));
            i_suitLevel ++;
            SetSuitToLevel(i_suitLevel);
        }
        else
        {
            UpdateTotalCoins(true, 0);
        }
    }

    /// <summary>
    /// Combines the item's stat name with one "+" per level plus one, so boots at level 2 give
    /// "Jump +++". A level outside 0 to 3 returns "error".
    /// </summary>
    private string DetermineStat(UpgradeItem item, int level)
    {
        string stat = "error";
        string typeOfStat = "error";

        if (item == UpgradeItem.Boot)
            typeOfStat = "Jump ";
        if (item == UpgradeItem.Ski)
            typeOfStat = "Speed ";
        if (item == UpgradeItem.Suit) {
            typeOfStat = "Flip ";
		}

        if (level == 0)
            stat = typeOfStat + "+";
        if (level == 1)
            stat = typeOfStat + "++";
        if (level == 2)
            stat = typeOfStat + "+++";
        if (level == 3)
            stat = typeOfStat + "++++";

        return stat;
    }

    /// <summary>
    /// Compares the stored "users_coin_current" balance with the cost at the given level; an equal
    /// balance is enough, so 200 coins buys a 200 upgrade.
    /// </summary>
    private bool CanUpgrade(UpgradeItem item, int level)
    {
        int usersCoins = PlayerPrefs.GetInt("users_coin_current", 0);
        if (usersCoins >= CostOfItem(item, level))
            return true;
        else
            return false;
    }

    /// <summary>
    /// Level 0 is always available, level 1 needs 4 completed levels and level 2 needs 8; any other
    /// level returns false.
    /// </summary>
    public bool LevelUpIsAvailable(int itemLevel)
    {
        if (itemLevel == 0)
        {
            return true;
        }
        if (itemLevel == 1 && levelsCompleted >= 4)
        {
            return true;
        }
        if (itemLevel == 2 && levelsCompleted >= 8)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks up the button's child objects named "Label" and "Sprite (coin)". When maxed out, the
    /// label is centred and the coin icon hidden; otherwise the label is left-pivoted at x -50
    /// beside the coin icon and shows the price.
    /// </summary>
    private void ChangeUpgradeButton(UpgradeItem item, bool maxedOut, int level)
    {
        UIButton btn = null;

        if (item == UpgradeItem.Boot)
            btn = btn_upgradeBoots;
        else if (item == UpgradeItem.Ski)
            btn = btn_upgradeSkis;
        else if (item == UpgradeItem.Suit)
            btn = btn_upgradeSuit;
        else 
            return;

        UILabel label  = btn.transform.FindChild("Label").GetComponent<UILabel>();
        UISprite coins = btn.transform.FindChild("Sprite (coin)").GetComponent<UISprite>();

        // Button ready for compeletion
        if (maxedOut)
        {
            label.pivot = UIWidget.Pivot.Center;
            label.transform.localPosition = Vector3.zero;
            label.text = "Maxed Out";

            coins.gameObject.SetActive(false);
        }
        else
        {
            label.pivot = UIWidget.Pivot.Left;
            label.transform.localPosition = new Vector3(-50f, 0f, 0f);
            // Shows the price at the given level; all three price tables hold the same values, so
            // level 1 shows 400 for any item.
            label.text = CostOfItem(UpgradeItem.Suit, level).ToString();

            coins.gameObject.SetActive(true);
        }
    }

    // Upgrade Methods
    private int CostOfItem(UpgradeItem item, int level)
    {
        // Price of upgrading from the given level: 0 costs 200, 1 costs 400 and 2 costs 800,
        // doubling each step. Level 3 or any other value costs 0.
        int cost = 0;
        switch (item)
        {        
            case UpgradeItem.Boot:
                if (level == 0)
                    cost = 200;
                if (level == 1)
                    cost = 400;
                if (level == 2)
                    cost = 800;
                break;
            case UpgradeItem.Ski:
                if (level == 0)
                    cost = 200;
                if (level == 1)
                    cost = 400;
                if (level == 2)
                    cost = 800;
                break;
            case UpgradeItem.Suit:
                if (level == 0)
                    cost = 200;
                if (level == 1)
                    cost = 400;
                if (level == 2)
                    cost = 800;
                break;
        }
        return cost;
    }

    /// <summary>
    /// When FlickerText is true, only the label animates and deductCoins is ignored. When false,
    /// the cost is taken from the stored balance, the label and analytics are updated, the balance
    /// is written and the server stats update is started.
    /// </summary>
    private void UpdateTotalCoins(bool FlickerText, int deductCoins)
    {
        if (FlickerText)
            StartCoroutine(FlickerTotalCoins());
        else
        {
            analytics.TrackCustomEvent("event6");

            // The balance is read from PlayerPrefs rather than from the label, so the stored value
            // is what gets reduced.
            int usersCoins = PlayerPrefs.GetInt("users_coin_current", 0);
            usersCoins -= deductCoins;
            UsersCoins.text = usersCoins.ToString();
            analytics.ChangeTrackingEVar(3, usersCoins.ToString());
            PlayerPrefs.SetInt("users_coin_current", usersCoins);

            // Needs an object tagged "ServerController" that has a ServerRequest component. The
            // SetInt above has already changed the stored value before Save runs.
            ServerRequest server = GameObject.FindGameObjectWithTag("ServerController").GetComponent<ServerRequest>();
            StartCoroutine(server.Update_Stats());
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Each half-cycle moves time from 0 to 1 over flickerTime seconds (deltaTime / 0.25), so two
    /// white-red-white flickers take about one second. Color.Lerp clamps any overshoot above 1, and
    /// the label is set back to white at the end.
    /// </summary>
    IEnumerator FlickerTotalCoins()
    {
        float flickerTime = 0.25f;
        int numberOfFlickers = 2;
        
        for (int i = 0; i < numberOfFlickers; i++)
        {
            float time = 0f;
            while (time < 1f)
            {
                time += Time.deltaTime / flickerTime;
                UsersCoins.color = Color.Lerp(Color.white, Color.red, time);
                yield return null;
            }
            time = 0f;
            while (time < 1f)
            {
                time += Time.deltaTime / flickerTime;
                UsersCoins.color = Color.Lerp(Color.red, Color.white, time);
                yield return null;
            }
        }
        UsersCoins.color = Color.white;
    }
}
