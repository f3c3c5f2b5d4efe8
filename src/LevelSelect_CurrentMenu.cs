/*
 * Remembers whether the level list or the equipment panel is current, so Show_CurrentMenu and
 * Hide_CurrentMenu toggle the first child of that menu's transform.
 */
using UnityEngine;

public class LevelSelect_CurrentMenu : MonoBehaviour 
{
    private enum CurrentMenu { LevelSelect, Equipment }
    private CurrentMenu currentMenu;

    public Transform LevelSelect;
    public Transform Equipment;

	/// <summary>
	/// Starts on the level list; the two setters must be called whenever the visible panel changes,
	/// or Show and Hide act on the other panel.
	/// </summary>
	void Start () 
    {
        currentMenu = CurrentMenu.LevelSelect;
	}

    public void CurrentMenu_is_Equipment()
    {
        currentMenu = CurrentMenu.Equipment;
    }

    public void CurrentMenu_is_LevelSelect()
    {
        currentMenu = CurrentMenu.LevelSelect;
    }

    public void Show_CurrentMenu()
    {
        if (currentMenu == CurrentMenu.LevelSelect)
            LevelSelect.GetChild(0).gameObject.SetActive(true);
        else if (currentMenu == CurrentMenu.Equipment)
            Equipment.GetChild(0).gameObject.SetActive(true);
    }

    public void Hide_CurrentMenu()
    {
        if (currentMenu == CurrentMenu.LevelSelect)
            LevelSelect.GetChild(0).gameObject.SetActive(false);
        else if (currentMenu == CurrentMenu.Equipment)
            Equipment.GetChild(0).gameObject.SetActive(false);
    }
}
