using UnityEngine;

/// <summary>
/// Shows one menu at a time and popups over it; each menu and popup has an Animator with "Open" and
/// "Close" states.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public GameObject currentMenu;          //the start menu when the scene loads

    public void ShowMenu(GameObject menu)
    {
        if (currentMenu.activeSelf)
        {
            CloseMenu(currentMenu);
        }

        ShowPopUpMenu(menu);
        currentMenu = menu;
    }

    public void CloseMenu(GameObject menu)
    {
        menu.GetComponent<Animator>().Play("Close", 0, 0f);
        menu.SetActive(false);
    }

    public void ShowPopUpMenu(GameObject popup)
    {
        popup.SetActive(true);
        popup.GetComponent<Animator>().Play("Open", 0, 0f);
    }

    public void ClosePopUpMenu(GameObject popup)
    {
        CloseMenu(popup);
    }

    public void RateButtonClicked()
    {
        Application.OpenURL("market://details?id=" + GlobalVariables.applicationID);
    }
}
