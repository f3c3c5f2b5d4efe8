/*
 * Passes the objective panel's play action to the HudManager on the "HUD" object, which is looked
 * up on each enable.
 */
using UnityEngine;

public class LevelObjective : MonoBehaviour
{
    private HudManager sc_HudManager;

    void OnEnable()
    {
        sc_HudManager = GameObject.Find("HUD").GetComponent<HudManager>();
    }

	public void PlayGame()
    {
        sc_HudManager.PlayGame();
    }
}
