using UnityEngine;
using TMPro;
using MO.Localization;

/// <summary>
/// The promoted games on the start menu; their names come from the language file.
/// </summary>
public class StartCrossPromotion : MonoBehaviour
{
    public TextMeshProUGUI[] appNameTexts;

    public void RefreshAppNames()
    {
        for (int i = 0; i < appNameTexts.Length; i++)
        {
            appNameTexts[i].text = LanguageManager.promotedGameNames[i];
        }
    }
}
