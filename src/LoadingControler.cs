/*
 * Finds the selected level's game type in GlobalVariables.levelTypes (world, then level), shows
 * only the icon child with that index and writes the type's localized name; the two Icon methods
 * animate that same icon, so SetGameplayIconAndText must run first.
 */
using UnityEngine;
using TMPro;
using MO.Localization;

/// <summary>
/// The loading cover: shows the selected level's game-type icon (one child a type, 0 to 10) and
/// the type's name.
/// </summary>
public class LoadingControler : MonoBehaviour
{
    public Transform gameplayIconsHolder;
    public TextMeshProUGUI gameplayNameText;
    int currentGameType;

    public void SetGameplayIconAndText()
    {
        currentGameType = GlobalVariables.levelTypes[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];

        for (int i = 0; i < gameplayIconsHolder.childCount; i++)
        {
            // Each child is switched, so with type 3 only child 3 is left active.
            gameplayIconsHolder.GetChild(i).gameObject.SetActive(i == currentGameType);
        }

        // The order maps type numbers to names, 0 classic to 10 story; a type outside 0 to 10
        // throws at the lookup below.
        string[] gameTypeNames = { LanguageManager.classic, LanguageManager.timeAttack, LanguageManager.hiddenPictures, LanguageManager.silhouettes,
            LanguageManager.jumbledWords, LanguageManager.flashlight, LanguageManager.sceneParts, LanguageManager.findTheDifference,
            LanguageManager.mosaic, LanguageManager.memoryGame, LanguageManager.story };
        gameplayNameText.text = gameTypeNames[currentGameType];
    }

    public void IconPlayIdle()
    {
        gameplayIconsHolder.GetChild(currentGameType).GetComponent<Animator>().Play("Idle", 0, 0f);
    }

    public void IconPlayFirst()
    {
        gameplayIconsHolder.GetChild(currentGameType).GetComponent<Animator>().Play("First", 0, 0f);
    }
}
