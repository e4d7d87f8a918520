using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using MO.Localization;

/// <summary>
/// The loading screen's tips in the selected language.
/// </summary>
public class TipsManager : MonoBehaviour
{
    public List<string> tips = new List<string>();

    void Start()
    {
        ParseTips();
    }

    public void ParseTips()
    {
        tips = LanguageManager.LanguageFile().Elements("tip").Select(tip => tip.Value).ToList();
    }
}
