/*
 * Loads a language's labels into public static strings by matching each XML element's name to a
 * field name through reflection. Awake loads the saved code, "en" when none is saved.
 * ChangeLanguage saves a new code before reloading, so the choice survives a restart. LanguageFile
 * reads the file for whatever selectedLanguage holds, which is why LoadLanguage sets that field
 * before parsing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace MO.Localization
{
    /// <summary>
    /// Holds every label in the selected language, read from Resources/Localization/&lt;code&gt;.xml:
    /// each element names the static string it fills. The code is saved as "Language" (default "en").
    /// </summary>
    public class LanguageManager : MonoBehaviour
    {
        public static LanguageManager Instance;
        public static string selectedLanguage = "en";
        /// <summary>
        /// Holds the file's "game" elements in file order, replaced on each load.
        /// </summary>
        public static List<string> promotedGameNames = new List<string>();

        public static string nameOfApplication;
        public static string hiddenObjects;
        public static string moreSimilarGames;
        public static string selectYourLanguage;
        public static string notificationsON;
        public static string notificationsOFF;
        public static string resetAllTutorials;
        public static string areYouReadyForOurNewGames;
        public static string yes;
        public static string no;
        public static string ok;
        public static string buy;
        public static string restore;
        public static string shop;
        public static string watchVideo;
        public static string watchVideoToGetMoreCoins;
        public static string videoNotAvailable;
        public static string pleaseTakeMomentToReview;
        public static string pleaseTurnOnInternetConnection;
        public static string downloadingContentForNewWorld;
        public static string pleaseUpdateGame;
        public static string dailyReward;
        public static string world;
        public static string locked;
        public static string pointsToNextStar;
        public static string youNeed3StarsToUnlockThisLevel;
        public static string classic;
        public static string timeAttack;
        public static string hiddenPictures;
        public static string silhouettes;
        public static string jumbledWords;
        public static string flashlight;
        public static string sceneParts;
        public static string findTheDifference;
        public static string mosaic;
        public static string memoryGame;
        public static string story;
        public static string notificationTitle;
        public static string notificationText;

        void Awake()
        {
            Instance = this;
            LoadLanguage(PlayerPrefs.GetString("Language", "en"));
        }

        public void ChangeLanguage(string language)
        {
            PlayerPrefs.SetString("Language", language);
            PlayerPrefs.Save();

            LoadLanguage(language);
        }

        /// <summary>
        /// The selected language's file: labels, "tip" elements and the promoted games' "game" names.
        /// </summary>
        public static XElement LanguageFile()
        {
            return XElement.Parse(Resources.Load<TextAsset>("Localization/" + selectedLanguage).text);
        }

        static void LoadLanguage(string language)
        {
            // Must be set first, because LanguageFile builds its resource path from it.
            selectedLanguage = language;
            XElement file = LanguageFile();

            // Elements with no matching public static string field, such as "tip" and "game", are
            // skipped. A label missing from the new file keeps the previous language's text, since
            // fields are never cleared.
            foreach (XElement label in file.Elements())
            {
                FieldInfo field = typeof(LanguageManager).GetField(label.Name.LocalName, BindingFlags.Public | BindingFlags.Static);

                // The type check keeps Instance and promotedGameNames from being written.
                if (field != null && field.FieldType == typeof(string))
                {
                    field.SetValue(null, label.Value);
                }
            }

            promotedGameNames = file.Elements("game").Select(game => game.Value).ToList();
        }
    }
}
