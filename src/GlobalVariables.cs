/*
 * Loads the level tables and prices from a resource XML, and the player's progress from
 * PlayerPrefs, into static fields that every scene reads and writes directly. Awake parses the
 * game data, builds per-world lists indexed [world][level], fills stars, points and difficulties
 * from saved strings, sums the stars and registers the video reward handler. Awake must run before
 * anything reads levelTypes or levelStars. VideoRewarded credits coins and then updates the menu's
 * counter, so it needs LevelSelectControler and LevelSelectManager instances.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Game-wide state, on the persistent object that also holds TipsManager and NotificationsManager.
/// Awake loads the level tables from Resources/GameData.xml and the saved progress from
/// PlayerPrefs, in the format LevelSelectManager.ResetProgress writes.
/// </summary>
public class GlobalVariables : MonoBehaviour
{
    public static GlobalVariables globalVariables;

    // Build
    public static int gameVersionCode = 10;         //the build's own version; a higher version in GameData.xml asks for an update
    public static int gameVersionFromXML;
    public static string applicationID;
    public static string contentAddress;            //where worlds that are not in the build are downloaded from
    /// <summary>
    /// Holds 0-based indices of worlds whose "inBuild" attribute is true; AssetBundleManager skips
    /// the download for these.
    /// </summary>
    public static List<int> worldsInBuild = new List<int>();
    public static bool isAmazon = false;
    public static bool hasInapps = true;
    public static bool removeAdsBought;

    // Levels, indexed [world][level]
    public static List<int>[] levelStars;           //-1 locked, 0 to 5 stars
    /// <summary>
    /// Runs parallel to levelStars: same indices and same length per world.
    /// </summary>
    public static List<int>[] levelPoints;
    public static List<int>[] levelTypes;           //game type 0 to 10, 10 is story
    public static List<int>[] levelLocations;       //1-based location thumbnail
    public static List<int>[] levelStarsDifficulty; //0 to 4, picks starValuesLevel1 to 5
    /// <summary>
    /// These are the first five Stars elements in file order, so the file must hold at least five.
    /// </summary>
    public static int[] starValuesLevel1;
    public static int[] starValuesLevel2;
    public static int[] starValuesLevel3;
    public static int[] starValuesLevel4;
    public static int[] starValuesLevel5;
    /// <summary>
    /// Holds one requirement per world, taken from its "requirement" attribute.
    /// </summary>
    public static int[] worldRequirements;

    // Coins
    public static int coins;
    /// <summary>
    /// Read from the comma-separated "inapps" attribute of Coins.
    /// </summary>
    public static int[] coinsInappValues;
    public static int coinsForWatchedVideo;
    public static int coinsForFacebookPageLike;

    // Player
    public static int totalPlayerStars;
    /// <summary>
    /// 0-based: AssetBundleManager names world 0's bundle "world1.bundle".
    /// </summary>
    public static int selectedWorld;
    public static int selectedLevel;
    public static int gameMode;
    public static int locationIndex;
    /// <summary>
    /// Stays -1 when PlayerPrefs holds no "LastPlayedStoryWorld".
    /// </summary>
    public static int lastPlayedStoryWorld = -1;
    public static string sceneToLoad = string.Empty;
    public static List<string> storyLocations = new List<string>();
    public static List<string> choiceXmlNames = new List<string>();
    public static bool notificationsOn = true;
    public static bool firstStoryCompleted;
    public static bool alreadyEnteredLevelSelectPhase;

    // Left by the previous scene
    public static bool returnedFromGameplay;
    public static bool playLoadingDepartAnimation;
    public static bool playWorldUnlockedOnStart;
    public static string worldLevelUnlock = string.Empty;   //"world_flag#level_flag", empty when no unlock is pending

    // Tutorials
    public static bool tutorialCompletedRegular;
    public static bool tutorialCompletedTimeAttack;
    public static bool tutorialCompletedPictures;
    public static bool tutorialCompletedSilhouettes;
    public static bool tutorialCompletedAnagram;
    public static bool tutorialCompletedFlashlight;
    public static bool tutorialCompletedSceneParts;
    public static bool tutorialCompletedFindTheDifference;
    public static bool tutorialCompletedMosaicGame;
    public static bool tutorialCompletedMemoryGame;

    void Awake()
    {
        globalVariables = this;

        XElement gameData = XElement.Parse(Resources.Load<TextAsset>("GameData").text);

        // The int and bool attribute casts throw when the attribute is missing; the string casts
        // give null.
        gameVersionFromXML = (int)gameData.Attribute("version");
        applicationID = (string)gameData.Attribute("applicationID");
        contentAddress = (string)gameData.Attribute("contentAddress");

        XElement coinValues = gameData.Element("Coins");
        coinsInappValues = Numbers((string)coinValues.Attribute("inapps"));
        coinsForWatchedVideo = (int)coinValues.Attribute("watchedVideo");
        coinsForFacebookPageLike = (int)coinValues.Attribute("facebookLike");

        List<int[]> starTables = gameData.Elements("Stars").Select(stars => Numbers(stars.Value)).ToList();
        starValuesLevel1 = starTables[0];
        starValuesLevel2 = starTables[1];
        starValuesLevel3 = starTables[2];
        starValuesLevel4 = starTables[3];
        starValuesLevel5 = starTables[4];

        List<XElement> worlds = gameData.Elements("World").ToList();
        levelStars = new List<int>[worlds.Count];
        levelPoints = new List<int>[worlds.Count];
        levelTypes = new List<int>[worlds.Count];
        levelLocations = new List<int>[worlds.Count];
        levelStarsDifficulty = new List<int>[worlds.Count];
        worldRequirements = new int[worlds.Count];
        // The list is recreated, so a second Awake does not add worlds twice.
        worldsInBuild = new List<int>();

        for (int i = 0; i < worlds.Count; i++)
        {
            worldRequirements[i] = (int)worlds[i].Attribute("requirement");

            if ((bool)worlds[i].Attribute("inBuild"))
            {
                worldsInBuild.Add(i);
            }

            // The number of Level elements sets each world's level count for every list below.
            levelTypes[i] = worlds[i].Elements("Level").Select(level => (int)level.Attribute("type")).ToList();
            levelLocations[i] = worlds[i].Elements("Level").Select(level => (int)level.Attribute("location")).ToList();

            // Saved as "points,stars#points,stars#..."; with nothing saved only world 1 level 1 is open.
            string[] starsPoints = PlayerPrefs.GetString("StarsPoints_World" + i).Split('#', StringSplitOptions.RemoveEmptyEntries);
            int[] difficulties = Numbers(PlayerPrefs.GetString("Difficulties_World" + i));

            levelStars[i] = new List<int>();
            levelPoints[i] = new List<int>();
            levelStarsDifficulty[i] = new List<int>();

            for (int j = 0; j < levelTypes[i].Count; j++)
            {
                // If "120,3#40,1" is saved for world 0 with four levels, level 0 gets 120 points
                // and 3 stars, level 1 gets 40 and 1, and levels 2 and 3 get 0 points and -1
                // stars. Entries beyond the level count are ignored.
                string[] pointsStars = j < starsPoints.Length ? starsPoints[j].Split(',') : new string[] { "0", i == 0 && j == 0 ? "0" : "-1" };

                levelPoints[i].Add(int.Parse(pointsStars[0]));
                levelStars[i].Add(int.Parse(pointsStars[1]));
                // A missing difficulty falls back to 0, which selects starValuesLevel1.
                levelStarsDifficulty[i].Add(j < difficulties.Length ? difficulties[j] : 0);
            }
        }

        coins = PlayerPrefs.GetInt("Coins");
        // Notifications default to on; coins, the remove-ads flag and the story lists default to
        // 0, false or empty.
        notificationsOn = PlayerPrefs.GetInt("NotificationsOn", 1) == 1;
        removeAdsBought = PlayerPrefs.GetInt("RemoveAdsBought") == 1;
        lastPlayedStoryWorld = PlayerPrefs.GetInt("LastPlayedStoryWorld", -1);
        // Empty entries are dropped, so an unsaved value gives an empty list.
        storyLocations = PlayerPrefs.GetString("StoryLocations").Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
        choiceXmlNames = PlayerPrefs.GetString("ChoiceXmls").Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();

        tutorialCompletedRegular = PlayerPrefs.HasKey("TutorialCompletedRegular");
        tutorialCompletedTimeAttack = PlayerPrefs.HasKey("TutorialCompletedTimeAttack");
        tutorialCompletedPictures = PlayerPrefs.HasKey("TutorialCompletedPictures");
        tutorialCompletedSilhouettes = PlayerPrefs.HasKey("TutorialCompletedSilhouettes");
        tutorialCompletedAnagram = PlayerPrefs.HasKey("TutorialCompletedAnagram");
        tutorialCompletedFlashlight = PlayerPrefs.HasKey("TutorialCompletedFlashlight");
        tutorialCompletedSceneParts = PlayerPrefs.HasKey("TutorialCompletedSceneParts");
        tutorialCompletedFindTheDifference = PlayerPrefs.HasKey("TutorialCompletedFindTheDifference");
        tutorialCompletedMosaicGame = PlayerPrefs.HasKey("TutorialCompletedMosaicGame");
        tutorialCompletedMemoryGame = PlayerPrefs.HasKey("TutorialCompletedMemoryGame");

        // Type 10 (story) levels add no stars, as in LevelSelectManager.SetNewTotalNumberOfStars.
        totalPlayerStars = 0;

        for (int i = 0; i < levelStars.Length; i++)
        {
            for (int j = 0; j < levelStars[i].Count; j++)
            {
                // A level with 3 stars of type 2 adds 3. A story level with 5 stars adds nothing,
                // and a locked level at -1 adds nothing.
                if (levelStars[i][j] > 0 && levelTypes[i][j] != 10)
                {
                    totalPlayerStars += levelStars[i][j];
                }
            }
        }

        // The first start is marked, so every later start counts as a second enter for the rating prompts.
        if (PlayerPrefs.HasKey("FirstEnter"))
        {
            PlayerPrefs.SetInt("SecondEnter", 7);
        }
        else
        {
            PlayerPrefs.SetInt("FirstEnter", 7);
        }

        PlayerPrefs.Save();

        // Assigning with = replaces any handler registered before.
        ZenvirixCMS.Instance.videoRewardHandler = VideoRewarded;
    }

    /// <summary>
    /// The ads plug-in calls this once a rewarded video is watched.
    /// </summary>
    public void VideoRewarded(int videoId)
    {
        // videoId is not used, so every rewarded video pays the same coinsForWatchedVideo.
        coins += coinsForWatchedVideo;
        PlayerPrefs.SetInt("Coins", coins);
        PlayerPrefs.Save();

        LevelSelectControler.Instance.coinsNumber.text = coins.ToString();
        LevelSelectManager.levelSelectManager.StartCoroutine(LevelSelectManager.levelSelectManager.ShowPlusCoinsAnimation());
    }

    public void FlurryEvent(string eventName)
    {
        // Forwards the event name to the analytics library.
        FlurryAnalytics.LogEvent(eventName);
    }

    public void FlurryEvent(string eventName, string parameter, string value)
    {
        // Sends a single parameter and value pair with the event.
        FlurryAnalytics.LogEvent(eventName, new Dictionary<string, string> { { parameter, value } });
    }

    static int[] Numbers(string text)
    {
        // Given "3,,5" it returns [3,5], and an empty string gives an empty array. A non-number
        // throws FormatException.
        return text.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
    }
}
