/*
 * Drives the level-select screen. Awake dresses every world card and level card with thumbnails
 * taken from the shared GlobalVariables progress arrays, and snaps the world and level scroll
 * strips to the saved selection. It then either restores the screen as it was left, or hands over
 * to the unlock coroutine when a worldLevelUnlock string is pending. Button handlers for worlds,
 * levels, settings toggles, rating, language, ads and shop update GlobalVariables and PlayerPrefs
 * and start coroutines for timed transitions. Cards are found by child names such as
 * "LevelsHolder{n}/Holder/Level{m}" and "World{n}", which are 1-based while the data arrays are
 * 0-based. The flags refreshLevelsWorking, canSelectWorld and canSelectLevel keep transitions from
 * overlapping.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using TMPro;
using MO.Localization;

public class LevelSelectManager : MonoBehaviour
{
    /// <summary>
    /// Set true at the end of Awake and on every successful WorldSelected. WorldSelected reads it
    /// to choose between the "WorldSelected" animation and the "WorldSelectedLevelSelectionVisible"
    /// animation.
    /// </summary>
    [Header("Level select")]
    public bool levelSelectionVisible = false;
    [Header("Other")]
    public int selectedWorld;                       //when we click on nth World it is selected and it gets selectedWorld value = n, that same goes for levels
    public int selectedLevel;
    /// <summary>
    /// Index of the levels holder that is currently active. RefreshLevelsCoroutine deactivates this
    /// holder before activating the new one and then moves the value forward, so it must always
    /// name the holder that is really on.
    /// </summary>
    public int lastSelectedWorld;

    /// <summary>
    /// Sum of stars over all unlocked levels whose type is not 10. It is seeded from
    /// GlobalVariables in Awake and recomputed by SetNewTotalNumberOfStars. Locked world cards show
    /// it against that world's requirement.
    /// </summary>
    private int totalPlayerStars;

    /// <summary>
    /// Static reference to the running manager. It is assigned only as the last setup step of
    /// Awake, after all cards and bindings are ready.
    /// </summary>
    public static LevelSelectManager levelSelectManager;

    /// <summary>
    /// True only while RefreshLevelsCoroutine is between its start and the end of its setup. A
    /// second refresh started meanwhile returns at once, and BackToWorldSelectButton is ignored.
    /// </summary>
    private bool refreshLevelsWorking = false;

    /// <summary>
    /// Cleared when a level starts loading so further taps are ignored. Within this class only
    /// Awake sets it back to true, which happens when the scene is loaded again.
    /// </summary>
    public bool canSelectLevel;
    /// <summary>
    /// Cleared by WorldSelected on an unlocked world and for 1.1 s by CanClickOnWorldRegulator.
    /// Within this class only Awake and that regulator set it back to true.
    /// </summary>
    public bool canSelectWorld;
    public bool canGoToLevelSelect;

    /// <summary>
    /// Runs in a fixed order. It fills thumbnails and gameplay icons, places the scroll strips or
    /// starts the unlock sequence, then sets settings toggles, shop texts and scroll-button
    /// bindings, and finally starts menu music. Later steps read the selection values set earlier
    /// in the method.
    /// </summary>
    private void Awake()
    {
        // With multi-touch off, the screen reports a single touch, so two cards cannot be tapped
        // in the same frame.
        Input.multiTouchEnabled = false;
        // Both selection gates start open every time the scene loads. This undoes any lock left
        // over from the last visit, such as canSelectLevel, which LevelSelected clears before a
        // level loads.
        canSelectLevel = true;
        canSelectWorld = true;

        // Counts the type 10 levels met so far across all unlocked worlds, in order. Each type 10
        // level uses the next storyLocations entry. Later levels with location 0 reuse the entry
        // at storyLocationIndex - 1.
        int storyLocationIndex = 0;

        // When coming back from gameplay, each animator jumps to the start of its worlds-to-levels
        // clip. The screen then opens on the level list of the selected world instead of on the
        // splash.
        if (GlobalVariables.returnedFromGameplay)
        {
            LevelSelectControler.Instance.splashAnimator.Play("SplashOff", 0, 0f);
            LevelSelectControler.Instance.worldLevelAnimator.Play("WorldsToLevels", 0, 0f);
            LevelSelectControler.Instance.mainMenuBackground.Play("BackgroundWorldsToLevels", 0, 0f);
            LevelSelectControler.Instance.backButtonWorldsLevelsAnimator.Play("BackButtonShow", 0, 0f);
        }

        // Walks the worlds by index. The card named "World{i+1}" first gets the world thumbnail at
        // index i. If the world is unlocked, that thumbnail is replaced below with the thumbnail
        // of the world's first level.
        for (int i = 0; i < GlobalVariables.levelStars.Length; i++)
        {
            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().unlockedThumbnailHolder.sprite =
                LevelSelectControler.Instance.ListaThumbnailovaZaSvetoveIChaptere[i];

            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().lockedThumbnailHolder.sprite =
                LevelSelectControler.Instance.ListaThumbnailovaZaSvetoveIChaptere[i];

            // A first-level star value of 0 or more means the world is unlocked. Locked worlds
            // keep their world thumbnail, and their levels and icons are left as they are.
            if (GlobalVariables.levelStars[i][0] >= 0)
            {
                GameObject currentHolder = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder").gameObject;

                // Collects the distinct types of the unlocked levels in order of first appearance.
                // Only the count of this list is used, to uncover gameplay icons.
                List<int> levelTypes = new List<int>();

                for (int j = 0; j < GlobalVariables.levelStars[i].Count; j++)
                {
                    // Thumbnails are chosen in three ways. A nonzero levelLocations entry is a
                    // 1-based index into the location thumbnails. A type 10 level consumes the
                    // next storyLocations entry. Any other level with location 0 reuses the last
                    // consumed entry. Example: locations [3,0,0] and types [0,10,2] give thumbnail
                    // index 2 to level 1, and story[k]-1 to both levels 2 and 3.
                    if (GlobalVariables.levelLocations[i][j] != 0)
                    {
                        currentHolder.transform.Find("Level" + (j + 1)).GetComponent<LevelInterface>().unlockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[GlobalVariables.levelLocations[i][j] - 1];

                        currentHolder.transform.Find("Level" + (j + 1)).GetComponent<LevelInterface>().lockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[GlobalVariables.levelLocations[i][j] - 1];

                        // The first level's thumbnail also becomes the world card's thumbnail.
                        // This overrides the world thumbnail set at the top of the loop.
                        if (j == 0)
                        {
                            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().unlockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[GlobalVariables.levelLocations[i][j] - 1];

                            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().lockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[GlobalVariables.levelLocations[i][j] - 1];
                        }
                    }
                    else if (GlobalVariables.levelTypes[i][j] == 10)
                    {
                        currentHolder.transform.Find("Level" + (j + 1)).GetComponent<LevelInterface>().unlockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[int.Parse(GlobalVariables.storyLocations[storyLocationIndex]) - 1];

                        currentHolder.transform.Find("Level" + (j + 1)).GetComponent<LevelInterface>().lockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[int.Parse(GlobalVariables.storyLocations[storyLocationIndex]) - 1];

                        // The index is advanced only after both level sprites are set. The
                        // world-card branch below therefore reads the same entry through
                        // storyLocationIndex - 1.
                        storyLocationIndex++;

                        if (j == 0)
                        {
                            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().unlockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[int.Parse(GlobalVariables.storyLocations[storyLocationIndex - 1]) - 1];

                            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().lockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[int.Parse(GlobalVariables.storyLocations[storyLocationIndex - 1]) - 1];
                        }
                    }
                    else
                    {
                        // Reuses the storyLocations entry consumed by the most recent type 10
                        // level. Such a level shows the same location as that story level.
                        currentHolder.transform.Find("Level" + (j + 1)).GetComponent<LevelInterface>().unlockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[int.Parse(GlobalVariables.storyLocations[storyLocationIndex - 1]) - 1];

                        currentHolder.transform.Find("Level" + (j + 1)).GetComponent<LevelInterface>().lockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[int.Parse(GlobalVariables.storyLocations[storyLocationIndex - 1]) - 1];

                        if (j == 0)
                        {
                            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().unlockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[int.Parse(GlobalVariables.storyLocations[storyLocationIndex - 1]) - 1];

                            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().lockedThumbnailHolder.sprite =
                            LevelSelectControler.Instance.ListaThumbnailovaZaLokacije[int.Parse(GlobalVariables.storyLocations[storyLocationIndex - 1]) - 1];
                        }
                    }

                    // Only unlocked levels (star value 0 or more) add their type. A type already
                    // in the list is not added again.
                    if (GlobalVariables.levelStars[i][j] >= 0 && !levelTypes.Contains(GlobalVariables.levelTypes[i][j]))
                    {
                        levelTypes.Add(GlobalVariables.levelTypes[i][j]);
                    }
                }

                // Uncovers icons by position, not by type. The first N children of
                // gameplayIconsHolder lose their CoverImage, where N is the number of distinct
                // unlocked types. Example: three distinct types unlocked uncovers icons 0, 1 and
                // 2.
                for (int j = 0; j < levelTypes.Count; j++)
                {
                    LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i + 1)).GetComponent<WorldInterface>().gameplayIconsHolder.GetChild(j).Find("CoverImage").gameObject.SetActive(false);
                }
            }
        }

        // Both fields start from the saved world. The first RefreshLevelsCoroutine then
        // deactivates the holder that Awake may have left active.
        lastSelectedWorld = GlobalVariables.selectedWorld;

        selectedWorld = GlobalVariables.selectedWorld;
        // This is only a starting value. SetWorldAndLevelsParameters recomputes it through
        // SetNewTotalNumberOfStars before locked world cards display it.
        totalPlayerStars = GlobalVariables.totalPlayerStars;

        refreshLevelsWorking = false;

        // An empty worldLevelUnlock means nothing needs animating, so the strips are placed
        // directly here. Otherwise UnlockNewWorldOrLevel does the placement and calls
        // SetWorldAndLevelsParameters itself.
        if (GlobalVariables.worldLevelUnlock == string.Empty)
        {
            // Setting currentElement, newLerpPosition from snapPositions, and then localPosition
            // to that same target puts the strip on the saved world at once, with no visible
            // scroll.
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().currentElement = GlobalVariables.selectedWorld;
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().newLerpPosition = new Vector3(LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().snapPositions[GlobalVariables.selectedWorld], 0f, 0f);
            LevelSelectControler.Instance.worldsScrollRectHolder.transform.localPosition = LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().newLerpPosition;

            // Focus pattern used throughout: the centred card gets overrideSorting with order 4
            // and an enabled GraphicRaycaster. Its neighbours get order 3 with raycasts off, so
            // only the centre card takes taps. Element 0 is cleared first; if world 0 is selected
            // it is set again on the next lines.
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<Canvas>().overrideSorting = false;
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<GraphicRaycaster>().enabled = false;

            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld].GetComponent<Canvas>().overrideSorting = true;
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld].GetComponent<Canvas>().sortingOrder = 4;
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld].GetComponent<GraphicRaycaster>().enabled = true;

            // Checks both bounds so the neighbour indexes stay inside listOfElements. For world 0
            // only the right neighbour is changed; for the last world only the left one.
            if (GlobalVariables.selectedWorld - 1 >= 0)
            {
                LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld - 1].GetComponent<Canvas>().overrideSorting = true;
                LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld - 1].GetComponent<Canvas>().sortingOrder = 3;
                LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld - 1].GetComponent<GraphicRaycaster>().enabled = false;
            }

            if (GlobalVariables.selectedWorld + 1 <= LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements.Count - 1)
            {
                LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld + 1].GetComponent<Canvas>().overrideSorting = true;
                LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld + 1].GetComponent<Canvas>().sortingOrder = 3;
                LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[GlobalVariables.selectedWorld + 1].GetComponent<GraphicRaycaster>().enabled = false;
            }

            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().SetVisibleElements();
            
            // The selected world's levels holder is switched on so its strip can be set up and
            // searched. Further down it is switched off again unless the player returned from
            // gameplay.
            GameObject currentLevelSelectRect = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (GlobalVariables.selectedWorld + 1)).gameObject;
            currentLevelSelectRect.SetActive(true);

            // SetScrollRect is called before snapPositions and listOfElements are read on the
            // following lines.
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().SetScrollRect();

            // levelIndex is the position of "Level{selectedLevel+1}" in the strip's element list.
            // This list can hold entries that are not levels, so the position can differ from the
            // level number. If no element matches, Find gives null and IndexOf gives -1.
            int levelIndex = currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements.IndexOf(
                currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements.Find(obj => obj.name == "Level" + (GlobalVariables.selectedLevel + 1))
                );

            // Applies only while ads are shown (not isAmazon and remove-ads not bought). A
            // position from 1 up to nativeAdIndex is moved down by one. Example: nativeAdIndex 3
            // and a level found at position 2 gives levelIndex 1. Position 0 and positions past
            // nativeAdIndex are unchanged.
            if(levelIndex > 0 && levelIndex <= currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().nativeAdIndex && !GlobalVariables.isAmazon && !GlobalVariables.removeAdsBought)
            {
                levelIndex -= 1;
            }

            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().currentElement = levelIndex;
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().newLerpPosition = new Vector3(currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().snapPositions[levelIndex], 0f, 0f);

            // Same focus pattern as the world strip, but without neighbour handling. Element 0
            // loses focus and the element at levelIndex gains it.
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<Canvas>().overrideSorting = false;
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<GraphicRaycaster>().enabled = false;

            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[levelIndex].GetComponent<Canvas>().overrideSorting = true;
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[levelIndex].GetComponent<GraphicRaycaster>().enabled = true;
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().SetVisibleElements();

            currentLevelSelectRect.transform.GetChild(0).transform.localPosition = currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().newLerpPosition;

            // Passing -1 for both exclusions means every level and every world gets its idle
            // animation after the coroutine's short wait.
            StartCoroutine(SetAnimationsForSelectedWorld(currentLevelSelectRect.transform.GetChild(0),-1,-1));

            // Later rating prompt. It needs: not already rated, Rate3 not set, Rate2 already set,
            // SecondEnter set, and world 5 (index 4) unlocked. It stores Rate3 so it is not shown
            // again. It runs before the Rate2 check below, so one Awake cannot show both prompts.
            if (PlayerPrefs.GetInt("AlreadyRated") != 7 && PlayerPrefs.GetInt("Rate3") != 37 && PlayerPrefs.GetInt("Rate2") == 27 && PlayerPrefs.GetInt("SecondEnter") == 7
                && GlobalVariables.levelStars.Length > 4 && GlobalVariables.levelStars[4][0] >= 0)
            {
                LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.ratePopup);
                HideCurrentLevelNativeAd();
                PlayerPrefs.SetInt("Rate3", 37);
                PlayerPrefs.Save();
            }

            // Earlier rating prompt. It fires once world 2 (index 1) is unlocked, as long as
            // neither Rate1 nor Rate2 has been stored yet, and it stores Rate2. The native ad is
            // hidden whenever the popup opens.
            if (PlayerPrefs.GetInt("AlreadyRated") != 7 && PlayerPrefs.GetInt("Rate1") != 17 && PlayerPrefs.GetInt("Rate2") != 27 && PlayerPrefs.GetInt("SecondEnter") == 7 && GlobalVariables.levelStars[1][0] >= 0)
            {
                LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.ratePopup);
                HideCurrentLevelNativeAd();
                PlayerPrefs.SetInt("Rate2", 27);
                PlayerPrefs.Save();
            }

            // SetScrollRect runs a second time, now after the strip has been positioned, unless
            // the loading-depart animation is about to play.
            if (!GlobalVariables.playLoadingDepartAnimation)
            {
                currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().SetScrollRect();
            }

            // The holder stays visible only when the level list is the view being restored. A
            // normal entry opens on the world strip.
            if(!GlobalVariables.returnedFromGameplay)
            {
                currentLevelSelectRect.SetActive(false);
            }

            // Fills star images, lock states and counters for all worlds, but only on the
            // no-unlock path. UnlockNewWorldOrLevel makes the same call as its first step.
            SetWorldAndLevelsParameters();
        }
        else
        {
            // A pending unlock with playWorldUnlockedOnStart set is not started here.
            // PlayButtonCoroutine starts it later and then clears the flag.
            if (!GlobalVariables.playWorldUnlockedOnStart)
            {
                StartCoroutine("UnlockNewWorldOrLevel");
            }
        }

        levelSelectionVisible = true;

        LevelSelectControler.Instance.coinsNumber.text = GlobalVariables.coins.ToString();
            
        if (GlobalVariables.playLoadingDepartAnimation)
        {
            StartCoroutine(ShowLoadingDepartAnimation());
        }

        // For sound and music only the OFF state is played, so a setting that is on keeps the
        // toggle's starting state. Notifications play the ON and OFF state explicitly.
        if (SoundManager.soundOn == 0)
        {
            LevelSelectControler.Instance.toggleSoundAnimator.Play("ToggleSwitchOFF", 0, 0f);
        }

        if (SoundManager.musicOn == 0)
        {
            LevelSelectControler.Instance.toggleMusicAnimator.Play("ToggleSwitchOFF", 0, 0f);
        }

        if (GlobalVariables.notificationsOn)
        {
            LevelSelectControler.Instance.toggleNotificationsAnimator.Play("ToggleButtonON", 0, 0f);
        }
        else
        {
            LevelSelectControler.Instance.toggleNotificationsAnimator.Play("ToggleButtonOFF", 0, 0f);
        }

        // The reset-tutorials button is disabled when none of the ten tutorial keys exists in
        // PlayerPrefs. ResetAllTutorials disables it again after clearing them.
        if (!CheckIfAtLeastOneTutorialIsPlayed())
        {
            GameObject.Find("ResetButton/Panel").GetComponent<Button>().interactable = false;
        }

        // Highlights the saved language button. The "LanguageON" animation is played only for a
        // known language code.
        SetLanguageSelectionGraphics(LanguageManager.selectedLanguage);

        // Price strings come straight from the in-app helper's static fields. The texts for the
        // coin-plus-remove-ads bundles (RA) reuse the 1500 and 2500 packs' prices and amounts.
        // coinsInappValues must hold at least three entries.
        LevelSelectControler.Instance.coins600PriceText.text = ZenvirixAndroidInApps.coins600Price;
        LevelSelectControler.Instance.coins1500PriceText.text = ZenvirixAndroidInApps.coins1500Price;
        LevelSelectControler.Instance.coins2500PriceText.text = ZenvirixAndroidInApps.coins2500Price;
        LevelSelectControler.Instance.coins1500RAPriceText.text = ZenvirixAndroidInApps.coins1500Price;
        LevelSelectControler.Instance.coins2500RAPriceText.text = ZenvirixAndroidInApps.coins2500Price;
        LevelSelectControler.Instance.removeAdsPriceText.text = ZenvirixAndroidInApps.removeAdsPrice;

        LevelSelectControler.Instance.coins600AmountText.text = GlobalVariables.coinsInappValues[0].ToString();
        LevelSelectControler.Instance.coins1500AmountText.text = GlobalVariables.coinsInappValues[1].ToString();
        LevelSelectControler.Instance.coins2500AmountText.text = GlobalVariables.coinsInappValues[2].ToString();
        LevelSelectControler.Instance.coins1500RAAmountText.text = GlobalVariables.coinsInappValues[1].ToString();
        LevelSelectControler.Instance.coins2500RAAmountText.text = GlobalVariables.coinsInappValues[2].ToString();

        // After remove-ads is bought, its button is disabled and the bundle holders are swapped
        // for the plain coin pack holders. This way remove-ads cannot be bought a second time.
        if (GlobalVariables.removeAdsBought)
        {
            LevelSelectControler.Instance.removeAdsButton.interactable = false;

            LevelSelectControler.Instance.coinsPack2PlusRemoveAdsHolder.SetActive(false);
            LevelSelectControler.Instance.coinsPack3PlusRemoveAdsHolder.SetActive(false);

            LevelSelectControler.Instance.coinsPack2Holder.SetActive(true);
            LevelSelectControler.Instance.coinsPack3Holder.SetActive(true);
        }

        // The shared forward and back buttons are rebound with RemoveAllListeners first, so
        // exactly one scroller responds. After gameplay they drive the level strip; otherwise they
        // drive the world strip. The flag is cleared so the next scene entry starts on the worlds.
        if (GlobalVariables.returnedFromGameplay)
        {
            GlobalVariables.returnedFromGameplay = false;
            GameObject currentLevelSelectRect = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (GlobalVariables.selectedWorld + 1)).gameObject;

            LevelSelectControler.Instance.currentScrollForwardButton.onClick.RemoveAllListeners();
            LevelSelectControler.Instance.currentScrollForwardButton.onClick.AddListener(currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().ForwardButtonPressed);

            LevelSelectControler.Instance.currentScrollBackwardButton.onClick.RemoveAllListeners();
            LevelSelectControler.Instance.currentScrollBackwardButton.onClick.AddListener(currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().BackwardButtonPressed);
        }
        else
        {
            LevelSelectControler.Instance.currentScrollForwardButton.onClick.RemoveAllListeners();
            LevelSelectControler.Instance.currentScrollForwardButton.onClick.AddListener(LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().ForwardButtonPressed);

            LevelSelectControler.Instance.currentScrollBackwardButton.onClick.RemoveAllListeners();
            LevelSelectControler.Instance.currentScrollBackwardButton.onClick.AddListener(LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().BackwardButtonPressed);
        }

        levelSelectManager = this;

        // Menu music starts only after all setup is finished.
        SoundManager.Instance.Play_MenuMusic();
    }

    /// <summary>
    /// RefreshTexts runs here, after Awake has set up every card, because it reads the cards and
    /// their lock state. The update popup is shown when the installed version code is lower than
    /// the version read from XML.
    /// </summary>
    private void Start()
    {
        RefreshTexts();

        if (GlobalVariables.gameVersionCode < GlobalVariables.gameVersionFromXML)
        {
            LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.pleaseUpdateGamePopup);
        }
    }

    /// <summary>
    /// Shows the loading overlay playing its departing transition from the start, then hides the
    /// whole overlay after a fixed 0.8 s.
    /// </summary>
    IEnumerator ShowLoadingDepartAnimation()
    {
        LevelSelectControler.Instance.loadingHolder.SetActive(true);
        LevelSelectControler.Instance.loadingHolder.GetComponent<LoadingControler>().SetGameplayIconAndText();
        LevelSelectControler.Instance.loadingHolder.GetComponent<LoadingControler>().IconPlayIdle();
        LevelSelectControler.Instance.loadingHolder.transform.GetChild(0).GetComponent<Animator>().Play("LoadingTransitionDepartingMain", 0, 0f);

        yield return new WaitForSeconds(0.8f);

        LevelSelectControler.Instance.loadingHolder.SetActive(false);
    }

    /// <summary>
    /// Button handler that replays idle animations for every level and world of the currently
    /// selected world, with no exclusions.
    /// </summary>
    public void PlayAnimationsForCurrentWorld()
    {
        GameObject currentLevelSelectRect = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (GlobalVariables.selectedWorld + 1)).gameObject;
        StartCoroutine(SetAnimationsForSelectedWorld(currentLevelSelectRect.transform.GetChild(0),-1,-1));

        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// notIndex is a level number to skip and notWorld a world index to skip, with -1 for none.
    /// This leaves those cards free for an unlock animation. The 0.02 s wait moves the animator
    /// calls to a later frame than the caller's. Levels are found by name and worlds by child
    /// order, so the world children must be in index order.
    /// </summary>
    IEnumerator SetAnimationsForSelectedWorld(Transform scrollRectHolder, int notIndex, int notWorld)
    {
        yield return new WaitForSeconds(0.02f);

        // Level loop: unlocked levels play "LevelUnlockedIdle" and locked ones play
        // "LevelLockedIdle". Both restart their first gameplay icon at "First". The skipped level
        // keeps whatever state the caller set.
        for (int i = 0; i < GlobalVariables.levelTypes[GlobalVariables.selectedWorld].Count; i++)
        {
            if (GlobalVariables.levelStars[GlobalVariables.selectedWorld][i] >= 0)
            {
                if (i != notIndex)
                {
                    scrollRectHolder.Find("Level" + (i + 1)).GetComponent<Animator>().Play("LevelUnlockedIdle", 0, 0f);
                    scrollRectHolder.Find("Level" + (i + 1)).GetComponent<LevelInterface>().gameplayIconHolder.GetChild(0).GetChild(0).GetComponent<Animator>().Play("First", 0, 0f);
                }

            }
            else
            {
                if (i != notIndex)
                {
                    scrollRectHolder.Find("Level" + (i + 1)).GetComponent<Animator>().Play("LevelLockedIdle", 0, 0f);
                    scrollRectHolder.Find("Level" + (i + 1)).GetComponent<LevelInterface>().gameplayIconHolder.GetChild(0).GetChild(0).GetComponent<Animator>().Play("First", 0, 0f);
                }
            }
        }

        // World loop: unlocked worlds hide their locked elements, and locked worlds hide their
        // unlocked elements. The excluded world falls into the locked branch, so an unlocking
        // world still looks locked until its unlock animation swaps the holders.
        for (int i = 0; i < GlobalVariables.levelTypes.Length; i++)
        {
            if (GlobalVariables.levelStars[i][0] >= 0 && i != notWorld)
            {
                LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<WorldInterface>().lockedElementsHolder.SetActive(false);

                // The idle clip is played only while the animator's layer 0 state is named
                // "Empty". A world that is playing another clip is left alone.
                if (LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Empty"))
                {
                    LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<Animator>().Play("WorldUnlockedIdle", 0, 0f);
                }
            }
            else
            {
                LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<WorldInterface>().unlockedElementsHolder.SetActive(false);

                if (LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Empty"))
                {
                    LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<Animator>().Play("WorldLockedIdle", 0, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Plays the pending unlock of a world or a single level. The click blocker stays on from the
    /// first line to the last, so input is blocked for the whole sequence of about 3 to 6 seconds.
    /// </summary>
    private IEnumerator UnlockNewWorldOrLevel()
    {
        LevelSelectControler.Instance.clickBlocker.SetActive(true);

        // Stars and lock states are refreshed first, so the world already counts as unlocked. The
        // unlocking card is then forced back to its locked look so the animation can play from
        // that state.
        SetWorldAndLevelsParameters();

        // worldLevelUnlock is split as "A_B#C". A is the world index and B is the kind: "1" means
        // a whole-world unlock, anything else a level unlock. C is the zero-based level index.
        // Example: "2_1#0" unlocks world 3; "1_0#3" unlocks level 4 of world 2.
        string[] worldUnlock = GlobalVariables.worldLevelUnlock.Split('#')[0].Split('_');
        string[] levelUnlock = GlobalVariables.worldLevelUnlock.Split('#')[1].Split('_');

        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<Canvas>().overrideSorting = false;
        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<GraphicRaycaster>().enabled = false;

        // Same snap and focus pattern as Awake, using the unlocked world's index in place of the
        // saved selection.
        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().currentElement = int.Parse(worldUnlock[0]);
        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().newLerpPosition = new Vector3(LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().snapPositions[int.Parse(worldUnlock[0])], 0f, 0f);

        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0])].GetComponent<Canvas>().overrideSorting = true;
        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0])].GetComponent<Canvas>().sortingOrder = 4;
        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0])].GetComponent<GraphicRaycaster>().enabled = true;

        if (int.Parse(worldUnlock[0]) - 1 >= 0)
        {
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0]) - 1].GetComponent<Canvas>().overrideSorting = true;
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0]) - 1].GetComponent<Canvas>().sortingOrder = 3;
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0]) - 1].GetComponent<GraphicRaycaster>().enabled = false;
        }

        if (int.Parse(worldUnlock[0]) + 1 <= LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements.Count - 1)
        {
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0]) + 1].GetComponent<Canvas>().overrideSorting = true;
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0]) + 1].GetComponent<Canvas>().sortingOrder = 3;
            LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().listOfElements[int.Parse(worldUnlock[0]) + 1].GetComponent<GraphicRaycaster>().enabled = false;
        }

        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().SetVisibleElements();

        LevelSelectControler.Instance.worldsScrollRectHolder.transform.localPosition = LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().newLerpPosition;

        // The selection moves to the world being unlocked, in the global value and in both local
        // fields. Later refreshes and native-ad lookups then use that world.
        GlobalVariables.selectedWorld = int.Parse(worldUnlock[0]);
        selectedWorld = GlobalVariables.selectedWorld;
        lastSelectedWorld = GlobalVariables.selectedWorld;

        GameObject currentLevelSelectRect = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (int.Parse(worldUnlock[0]) + 1)).gameObject;

        // For a world unlock the levels holder stays hidden and the animator goes back to the
        // world strip. For a level unlock the holder is shown so the level card can animate.
        if (worldUnlock[1] != "1")
        {
            currentLevelSelectRect.SetActive(true);
        }

        // The card is found by name even for a world unlock, where it is only used in the skip
        // index passed to the animation coroutine. levelIndex starts as the card's position in the
        // element list.
        GameObject unlockingLevelGameObject = currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements.Find(obj => obj.name == "Level" + (int.Parse(levelUnlock[0]) + 1));
        int levelIndex = currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements.IndexOf(unlockingLevelGameObject);

        if (worldUnlock[1] == "1")
        {
            LevelSelectControler.Instance.worldLevelAnimator.Play("LevelsToWorlds", 0, 0);
        }
        else
        {
            unlockingLevelGameObject.GetComponent<LevelInterface>().unlockedHolder.SetActive(false);
            unlockingLevelGameObject.GetComponent<LevelInterface>().lockedHolder.SetActive(true);

            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().SetScrollRect();

            // Same ad shift as in Awake: a position from 1 up to nativeAdIndex is moved down by
            // one while ads are shown.
            if (levelIndex > 0 && levelIndex <= currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().nativeAdIndex && !GlobalVariables.isAmazon && !GlobalVariables.removeAdsBought)
            {
                levelIndex -= 1;
            }

            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().currentElement = levelIndex;
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().newLerpPosition = new Vector3(currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().snapPositions[levelIndex], 0f, 0f);

            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<Canvas>().overrideSorting = false;
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<GraphicRaycaster>().enabled = false;

            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[levelIndex].GetComponent<Canvas>().overrideSorting = true;
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[levelIndex].GetComponent<GraphicRaycaster>().enabled = true;
            currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().SetVisibleElements();

            currentLevelSelectRect.transform.GetChild(0).transform.localPosition = currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().newLerpPosition;
            
            // Turns a list position into a level number by subtracting the non-"Level" entries
            // before it. elementsBefore is copied once, so lowering levelIndex does not shorten
            // the loop. Example: list [Level1, Level2, NativeAd, Level3], nativeAdIndex 2, Level3
            // at position 3 gives no ad shift, then one ad entry before it gives 2.
            for(int i = 0, elementsBefore = levelIndex; i < elementsBefore; i++)
            {
                if(!currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[i].name.Contains("Level"))
                {
                    levelIndex--;
                }
            }
        }

        if (worldUnlock[1] == "1")
        {
            // For a world unlock, the world itself is excluded from idle animations so its unlock
            // clip can play. The skip level is the unconverted list position.
            StartCoroutine(SetAnimationsForSelectedWorld(currentLevelSelectRect.transform.GetChild(0), levelIndex, int.Parse(worldUnlock[0])));
        }
        else
        {
            // While ads are shown and levelIndex is below nativeAdIndex, the level skipped is
            // levelIndex + 1; otherwise it is levelIndex. Example: nativeAdIndex 3 and levelIndex
            // 1 skips level number 2.
            if(levelIndex < currentLevelSelectRect.transform.GetChild(0).GetComponent<ScrollRectSnapController>().nativeAdIndex && !GlobalVariables.isAmazon && !GlobalVariables.removeAdsBought)
            {
                StartCoroutine(SetAnimationsForSelectedWorld(currentLevelSelectRect.transform.GetChild(0), levelIndex + 1, -1));
            }
            else
            {
                StartCoroutine(SetAnimationsForSelectedWorld(currentLevelSelectRect.transform.GetChild(0), levelIndex, -1));
            }
        }
        
        ///animacija zakljucanog levela koji se otkljucava
        if (worldUnlock[1] != "1")
        {
            // Puts the level card in its locked idle pose and locked holders. This is the starting
            // state for "LevelLockedUnlocked" further down.
            unlockingLevelGameObject.GetComponent<Animator>().Play("LevelLockedIdle", 0, 0f);
            unlockingLevelGameObject.GetComponent<LevelInterface>().unlockedHolder.SetActive(false);
            unlockingLevelGameObject.GetComponent<LevelInterface>().lockedHolder.SetActive(true);
        }
        else
        {
            // World path: the card shows its locked look for 1.4 s, then plays
            // "WorldLockedUnlocked" with the unlock sound. After another 1.7 s it swaps to the
            // unlocked holders and logs an analytics event with the 1-based world number.
            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (int.Parse(worldUnlock[0]) + 1)).GetComponent<WorldInterface>().lockedElementsHolder.SetActive(true);
            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (int.Parse(worldUnlock[0]) + 1)).GetComponent<WorldInterface>().unlockedElementsHolder.SetActive(false);

            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (int.Parse(worldUnlock[0]) + 1)).GetComponent<Animator>().Play("WorldLockedIdle", 0, 0f);

            yield return new WaitForSeconds(1.4f);

            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (int.Parse(worldUnlock[0]) + 1)).GetComponent<Animator>().Play("WorldLockedUnlocked", 0, 0f);

            SoundManager.Instance.Play_LevelUnlock();

            yield return new WaitForSeconds(1.7f);

            // Compares the 1-based world number with 5, so this fires when world index 4 unlocks.
            // It only opens the rating popup and hides the native ad; unlike the other prompts it
            // stores no marker.
            if (int.Parse(worldUnlock[0]) + 1 == 5 && PlayerPrefs.GetInt("AlreadyRated") != 7)
            {
                LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.ratePopup);
                HideCurrentLevelNativeAd();
            }

            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (int.Parse(worldUnlock[0]) + 1)).GetComponent<WorldInterface>().lockedElementsHolder.SetActive(false);
            LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (int.Parse(worldUnlock[0]) + 1)).GetComponent<WorldInterface>().unlockedElementsHolder.SetActive(true);

            GlobalVariables.globalVariables.FlurryEvent("WorldUnlocked", "World", (int.Parse(worldUnlock[0]) + 1).ToString());
        }

        // Wait before the level animation: 1.4 s when B is "0", and 0.2 s for any other value,
        // including after the world sequence.
        if(worldUnlock[1] == "0")
        {
            yield return new WaitForSeconds(1.4f);
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
        }

        if (worldUnlock[1] != "1")
        {
            SoundManager.Instance.Play_LevelUnlock();

            unlockingLevelGameObject.GetComponent<Animator>().Play("LevelLockedUnlocked", 0, 0f);
            unlockingLevelGameObject.GetComponent<LevelInterface>().gameplayIconHolder.GetChild(0).GetChild(0).GetComponent<Animator>().Play("First", 0, 0f);
        }

        // The pending unlock is cleared before the final wait. Awake tests this string for empty,
        // so the unlock does not play again on the next visit.
        GlobalVariables.worldLevelUnlock = string.Empty;

        yield return new WaitForSeconds(1.7f);

        // Same two rating prompts as in Awake, checked in the same order. Here the Rate2 prompt
        // does not require Rate1 to be unset, and world 5 is read by index without a length check.
        if (PlayerPrefs.GetInt("AlreadyRated") != 7 && PlayerPrefs.GetInt("Rate3") != 37 && PlayerPrefs.GetInt("Rate2") == 27 && PlayerPrefs.GetInt("SecondEnter") == 7 && GlobalVariables.levelStars[4][0] >= 0)
        {
            LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.ratePopup);
            HideCurrentLevelNativeAd();
            PlayerPrefs.SetInt("Rate3", 37);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.GetInt("AlreadyRated") != 7 && PlayerPrefs.GetInt("Rate2") != 27 && PlayerPrefs.GetInt("SecondEnter") == 7 && GlobalVariables.levelStars[1][0] >= 0)
        {
            LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.ratePopup);
            PlayerPrefs.SetInt("Rate2", 27);
            PlayerPrefs.Save();

            HideCurrentLevelNativeAd();
        }

        // The level card switches to its unlocked holders only after the unlock clip, the wait and
        // any prompt have finished.
        if (worldUnlock[1] != "1")
        {
            unlockingLevelGameObject.GetComponent<LevelInterface>().unlockedHolder.SetActive(true);
            unlockingLevelGameObject.GetComponent<LevelInterface>().lockedHolder.SetActive(false);
        }

        LevelSelectControler.Instance.clickBlocker.SetActive(false);
    }

    /// <summary>
    /// Loops over as many worlds as worldsScrollRectHolder has children, so every per-world array
    /// must be at least that long. For each unlocked level it hides the lock, fills the star
    /// images, and writes points to the next star. Each world card then gets either its star count
    /// or the unlock requirement.
    /// </summary>
    public void SetWorldAndLevelsParameters()
    {
        for (int i = 0; i < LevelSelectControler.Instance.worldsScrollRectHolder.transform.childCount; i++)
        {
            // Sums the stars of unlocked levels in this world, skipping type 10 levels. It becomes
            // the world card's collected-stars number.
            int worldSum = 0;
            // j runs from 1 so it matches the 1-based "Level{j}" child names. Data is read at j -
            // 1.
            for (int j = 1; j < GlobalVariables.levelTypes[i].Count + 1; j++)
            {
                if (GlobalVariables.levelStars[i][j - 1] >= 0)
                {
                    if (GlobalVariables.levelTypes[i][j - 1] != 10)
                    {
                        worldSum += GlobalVariables.levelStars[i][j - 1];
                    }

                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().lockedHolder.SetActive(false);

                    int pointsToNextStar = 0;

                    // levelStarsDifficulty values 0 to 4 select the threshold tables
                    // starValuesLevel1 to starValuesLevel5. Each table holds the points needed for
                    // stars 1 to 5 at indexes 0 to 4. Any other value leaves the fills untouched
                    // and pointsToNextStar at 0.
                    switch (GlobalVariables.levelStarsDifficulty[i][j - 1])
                    {
                        case 0:
                            // Below 5 stars, the value is the next star's threshold minus current
                            // points. Example: stars 2, thresholds [100,250,500,800,1200], points
                            // 320 gives 500 - 320 = 180.
                            if (GlobalVariables.levelStars[i][j - 1] < 5)
                            {
                                pointsToNextStar = GlobalVariables.starValuesLevel1[GlobalVariables.levelStars[i][j - 1]] - GlobalVariables.levelPoints[i][j - 1];
                            }
                            else
                            {
                                pointsToNextStar = 0;                                
                            }

                            if(GlobalVariables.levelStars[i][j - 1] > -1)
                            {
                                // Star k's fill is (points - threshold k-1) / (threshold k -
                                // threshold k-1), and star 1 starts from 0. Only stars 1 to
                                // stars+1 are computed. Example: 320 points, stars 2 gives star 1
                                // = 3.2, star 2 ≈ 1.47 and star 3 = 0.28; stars 4 and 5 are
                                // skipped.
                                Image image1Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star1FillImage;
                                image1Fill.fillAmount = (float)GlobalVariables.levelPoints[i][j - 1] / (float)GlobalVariables.starValuesLevel1[0];

                                // A star filled to less than 1 is dimmed by 0.2 on red, green and
                                // blue, with alpha unchanged. Full stars keep their color.
                                if(image1Fill.fillAmount < 1.0f)
                                {
                                    Color color = image1Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image1Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 0)
                            {
                                Image image2Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star2FillImage;
                                image2Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel1[0]) / ((float)GlobalVariables.starValuesLevel1[1] - (float)GlobalVariables.starValuesLevel1[0]);

                                if (image2Fill.fillAmount < 1.0f)
                                {
                                    Color color = image2Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image2Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 1)
                            {
                                Image image3Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star3FillImage;
                                image3Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel1[1]) / ((float)GlobalVariables.starValuesLevel1[2] - (float)GlobalVariables.starValuesLevel1[1]);

                                if (image3Fill.fillAmount < 1.0f)
                                {
                                    Color color = image3Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image3Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 2)
                            {
                                Image image4Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star4FillImage;
                                image4Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel1[2]) / ((float)GlobalVariables.starValuesLevel1[3] - (float)GlobalVariables.starValuesLevel1[2]);

                                if (image4Fill.fillAmount < 1.0f)
                                {
                                    Color color = image4Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image4Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 3)
                            {
                                Image image5Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star5FillImage;
                                image5Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel1[3]) / ((float)GlobalVariables.starValuesLevel1[4] - (float)GlobalVariables.starValuesLevel1[3]);

                                if (image5Fill.fillAmount < 1.0f)
                                {
                                    Color color = image5Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image5Fill.color = color;
                                }
                            }                            
                            break;
                        // Same computation as difficulty 0, using the starValuesLevel2 threshold
                        // table.
                        case 1:
                            if (GlobalVariables.levelStars[i][j - 1] < 5)
                            {
                                pointsToNextStar = GlobalVariables.starValuesLevel2[GlobalVariables.levelStars[i][j - 1]] - GlobalVariables.levelPoints[i][j - 1];
                            }
                            else
                            {
                                pointsToNextStar = 0;
                            }

                            if(GlobalVariables.levelStars[i][j - 1] > -1)
                            {
                                Image image1Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star1FillImage;
                                image1Fill.fillAmount = (float)GlobalVariables.levelPoints[i][j - 1] / (float)GlobalVariables.starValuesLevel2[0];

                                if (image1Fill.fillAmount < 1.0f)
                                {
                                    Color color = image1Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image1Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 0)
                            {
                                Image image2Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star2FillImage;
                                image2Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel2[0]) / ((float)GlobalVariables.starValuesLevel2[1] - (float)GlobalVariables.starValuesLevel2[0]);

                                if (image2Fill.fillAmount < 1.0f)
                                {
                                    Color color = image2Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image2Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 1)
                            {
                                Image image3Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star3FillImage;
                                image3Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel2[1]) / ((float)GlobalVariables.starValuesLevel2[2] - (float)GlobalVariables.starValuesLevel2[1]);

                                if (image3Fill.fillAmount < 1.0f)
                                {
                                    Color color = image3Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image3Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 2)
                            {
                                Image image4Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star4FillImage;
                                image4Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel2[2]) / ((float)GlobalVariables.starValuesLevel2[3] - (float)GlobalVariables.starValuesLevel2[2]);

                                if (image4Fill.fillAmount < 1.0f)
                                {
                                    Color color = image4Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image4Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 3)
                            {
                                Image image5Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star5FillImage;
                                image5Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel2[3]) / ((float)GlobalVariables.starValuesLevel2[4] - (float)GlobalVariables.starValuesLevel2[3]);

                                if (image5Fill.fillAmount < 1.0f)
                                {
                                    Color color = image5Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image5Fill.color = color;
                                }
                            }                            
                            break;
                        // Same computation as difficulty 0, using the starValuesLevel3 threshold
                        // table.
                        case 2:
                            if (GlobalVariables.levelStars[i][j - 1] < 5)
                            {
                                pointsToNextStar = GlobalVariables.starValuesLevel3[GlobalVariables.levelStars[i][j - 1]] - GlobalVariables.levelPoints[i][j - 1];
                            }
                            else
                            {
                                pointsToNextStar = 0;
                            }

                            if(GlobalVariables.levelStars[i][j - 1] > -1)
                            {
                                Image image1Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star1FillImage;
                                image1Fill.fillAmount = (float)GlobalVariables.levelPoints[i][j - 1] / (float)GlobalVariables.starValuesLevel3[0];

                                if (image1Fill.fillAmount < 1.0f)
                                {
                                    Color color = image1Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image1Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 0)
                            {
                                Image image2Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star2FillImage;
                                image2Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel3[0]) / ((float)GlobalVariables.starValuesLevel3[1] - (float)GlobalVariables.starValuesLevel3[0]);

                                if (image2Fill.fillAmount < 1.0f)
                                {
                                    Color color = image2Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image2Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 1)
                            {
                                Image image3Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star3FillImage;
                                image3Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel3[1]) / ((float)GlobalVariables.starValuesLevel3[2] - (float)GlobalVariables.starValuesLevel3[1]);

                                if (image3Fill.fillAmount < 1.0f)
                                {
                                    Color color = image3Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image3Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 2)
                            {
                                Image image4Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star4FillImage;
                                image4Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel3[2]) / ((float)GlobalVariables.starValuesLevel3[3] - (float)GlobalVariables.starValuesLevel3[2]);

                                if (image4Fill.fillAmount < 1.0f)
                                {
                                    Color color = image4Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image4Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 3)
                            {
                                Image image5Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star5FillImage;
                                image5Fill.fillAmount =
                                    ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel3[3]) / ((float)GlobalVariables.starValuesLevel3[4] - (float)GlobalVariables.starValuesLevel3[3]);

                                if (image5Fill.fillAmount < 1.0f)
                                {
                                    Color color = image5Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image5Fill.color = color;
                                }
                            }                            
                            break;
                        // Same computation as difficulty 0, using the starValuesLevel4 threshold
                        // table.
                        case 3:
                            if (GlobalVariables.levelStars[i][j - 1] < 5)
                            {
                                pointsToNextStar = GlobalVariables.starValuesLevel4[GlobalVariables.levelStars[i][j - 1]] - GlobalVariables.levelPoints[i][j - 1];
                            }
                            else
                            {
                                pointsToNextStar = 0;
                            }

                            if(GlobalVariables.levelStars[i][j - 1] > -1)
                            {
                                Image image1Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star1FillImage;
                                image1Fill.fillAmount = (float)GlobalVariables.levelPoints[i][j - 1] / (float)GlobalVariables.starValuesLevel4[0];

                                if (image1Fill.fillAmount < 1.0f)
                                {
                                    Color color = image1Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image1Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 0)
                            {
                                Image image2Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star2FillImage;
                                image2Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel4[0]) / ((float)GlobalVariables.starValuesLevel4[1] - (float)GlobalVariables.starValuesLevel4[0]);

                                if (image2Fill.fillAmount < 1.0f)
                                {
                                    Color color = image2Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image2Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 1)
                            {
                                Image image3Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star3FillImage;
                                image3Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel4[1]) / ((float)GlobalVariables.starValuesLevel4[2] - (float)GlobalVariables.starValuesLevel4[1]);

                                if (image3Fill.fillAmount < 1.0f)
                                {
                                    Color color = image3Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image3Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 2)
                            {
                                Image image4Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star4FillImage;
                                image4Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel4[2]) / ((float)GlobalVariables.starValuesLevel4[3] - (float)GlobalVariables.starValuesLevel4[2]);

                                if (image4Fill.fillAmount < 1.0f)
                                {
                                    Color color = image4Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image4Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 3)
                            {
                                Image image5Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star5FillImage;
                                image5Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel4[3]) / ((float)GlobalVariables.starValuesLevel4[4] - (float)GlobalVariables.starValuesLevel4[3]);

                                if (image5Fill.fillAmount < 1.0f)
                                {
                                    Color color = image5Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image5Fill.color = color;
                                }
                            }                            
                            break;
                        // Same computation as difficulty 0, using the starValuesLevel5 threshold
                        // table.
                        case 4:
                            if (GlobalVariables.levelStars[i][j - 1] < 5)
                            {
                                pointsToNextStar = GlobalVariables.starValuesLevel5[GlobalVariables.levelStars[i][j - 1]] - GlobalVariables.levelPoints[i][j - 1];
                            }
                            else
                            {
                                pointsToNextStar = 0;
                            }

                            if(GlobalVariables.levelStars[i][j - 1] > -1)
                            {
                                Image image1Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star1FillImage;
                                image1Fill.fillAmount = (float)GlobalVariables.levelPoints[i][j - 1] / (float)GlobalVariables.starValuesLevel5[0];

                                if (image1Fill.fillAmount < 1.0f)
                                {
                                    Color color = image1Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image1Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 0)
                            {
                                Image image2Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star2FillImage;
                                image2Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel5[0]) / ((float)GlobalVariables.starValuesLevel5[1] - (float)GlobalVariables.starValuesLevel5[0]);

                                if (image2Fill.fillAmount < 1.0f)
                                {
                                    Color color = image2Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image2Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 1)
                            {
                                Image image3Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star3FillImage;
                                image3Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel5[1]) / ((float)GlobalVariables.starValuesLevel5[2] - (float)GlobalVariables.starValuesLevel5[1]);

                                if (image3Fill.fillAmount < 1.0f)
                                {
                                    Color color = image3Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image3Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 2)
                            {
                                Image image4Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star4FillImage;
                                image4Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel5[2]) / ((float)GlobalVariables.starValuesLevel5[3] - (float)GlobalVariables.starValuesLevel5[2]);

                                if (image4Fill.fillAmount < 1.0f)
                                {
                                    Color color = image4Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image4Fill.color = color;
                                }
                            }

                            if (GlobalVariables.levelStars[i][j - 1] > 3)
                            {
                                Image image5Fill = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().star5FillImage;
                                image5Fill.fillAmount = ((float)GlobalVariables.levelPoints[i][j - 1] - (float)GlobalVariables.starValuesLevel5[3]) / ((float)GlobalVariables.starValuesLevel5[4] - (float)GlobalVariables.starValuesLevel5[3]);

                                if (image5Fill.fillAmount < 1.0f)
                                {
                                    Color color = image5Fill.color;
                                    color -= new Color(0.2f, 0.2f, 0.2f, 0f);
                                    image5Fill.color = color;
                                }
                            }                            
                            break;
                    }

                    // At the maximum of 5 stars the points-to-next label is hidden. A type 10
                    // level also hides its play button and stars row.
                    if (GlobalVariables.levelStars[i][j - 1] == 5)
                    {
                        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().pointsToNextStarHolder.SetActive(false);

                        if(GlobalVariables.levelTypes[i][j - 1] == 10)
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().playButtonGameObject.SetActive(false);
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().starsObjectsHolder.SetActive(false);
                        }
                    }
                    else
                    {
                        // Below 5 stars the remaining points are written with thousands grouping
                        // from FormatPointsText.
                        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().remainingPointsToNextStarNumberText.text = FormatPointsText(pointsToNextStar);
                    }

                    // Type 10 levels never show the points-to-next label, whatever their star
                    // count.
                    if(GlobalVariables.levelTypes[i][j - 1] == 10)
                    {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().pointsToNextStarHolder.SetActive(false);
                    }
                }
                else
                {
                    // A locked level shows only its locked holder.
                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().unlockedHolder.SetActive(false);
                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().lockedHolder.SetActive(true);
                }
            }

            // The total is recomputed on every pass of the world loop. Locked worlds later in the
            // loop therefore show the full total over all worlds.
            SetNewTotalNumberOfStars();

            if (GlobalVariables.levelStars[i][0] >= 0)
            {
                // The maximum is 5 stars for each level that is not type 10. Example: 8 levels
                // with one of type 10 gives 7 × 5 = 35, shown as "/35".
                int worldMaxValue = 0;

                for (int j = 0; j <GlobalVariables.levelTypes[i].Count; j++)
                {
                    if(GlobalVariables.levelTypes[i][j] != 10)
                    {
                        worldMaxValue++;
                    }
                }

                worldMaxValue *= 5;

                LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<WorldInterface>().collectedStarsNumberText.text = worldSum.ToString();
                LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<WorldInterface>().totalStarsNumberForThisWorld.text = "/" + worldMaxValue;
            }
            else
            {
                // For a locked world, every level's requirement holder is hidden, and the card
                // shows total stars over the world's requirement, such as "42" and "/60".
                for (int j = 1; j < GlobalVariables.levelTypes[i].Count + 1; j++)
                {
                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (i + 1) + "/Holder/Level" + j).GetComponent<LevelInterface>().levelRequirementsHolder.SetActive(false);
                }

                LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<WorldInterface>().totalStarsCollected.text = totalPlayerStars.ToString();
                LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(i).GetComponent<WorldInterface>().collectedStarsRequiredStars.text = "/" + GlobalVariables.worldRequirements[i];
            }
        }
    }


    /// <summary>
    /// Holds canSelectWorld false for 1.1 s. BackToWorldSelectButton starts it so world taps wait
    /// until the levels-to-worlds transition has run.
    /// </summary>
    private IEnumerator CanClickOnWorldRegulator()
    {
        canSelectWorld = false;

        yield return new WaitForSeconds(1.1f);

        canSelectWorld = true;
    }

    /// <summary>
    /// Handles a tap on a world card. worldIndex is zero-based and must be valid for levelStars.
    /// </summary>
    public void WorldSelected(int worldIndex)
    {
        if (canSelectWorld)
        {
            // Unlocked world: selection is locked, the global and local selection are set, and the
            // screen moves to that world's level list.
            if (GlobalVariables.levelStars[worldIndex][0] >= 0)
            {
                canSelectWorld = false;

                // The first branch runs when the level list is hidden, the second when it is
                // visible and another world was tapped. Both then fall into the common code below,
                // which starts RefreshLevelsCoroutine again. The first started coroutine sets
                // refreshLevelsWorking before it yields, so a second call in the same frame
                // returns at once.
                if (!levelSelectionVisible)
                {
                    GlobalVariables.selectedWorld = worldIndex;
                    selectedWorld = worldIndex;
                    levelSelectionVisible = true;

                    // Before the common "WorldsToLevels" animation plays, the animator first gets
                    // "WorldSelected" when the level list was hidden, or
                    // "WorldSelectedLevelSelectionVisible" when it was shown. The common Play
                    // below starts in the same frame.
                    LevelSelectControler.Instance.worldLevelAnimator.Play("WorldSelected", 0, 0);
                }
                else
                {
                    if (GlobalVariables.selectedWorld != worldIndex)
                    {
                        GlobalVariables.selectedWorld = worldIndex;
                        LevelSelectControler.Instance.worldLevelAnimator.Play("WorldSelectedLevelSelectionVisible", 0, 0);

                        selectedWorld = worldIndex;

                        StartCoroutine(RefreshLevelsCoroutine(LevelSelectControler.Instance.levelsScrollRectsHolder.transform.GetChild(selectedWorld).gameObject));
                    }
                }

                GlobalVariables.selectedWorld = worldIndex;
                selectedWorld = worldIndex;
                levelSelectionVisible = true;

                LevelSelectControler.Instance.worldLevelAnimator.Play("WorldsToLevels", 0, 0);
                LevelSelectControler.Instance.mainMenuBackground.Play("BackgroundWorldsToLevels", 0, 0);
                LevelSelectControler.Instance.backButtonWorldsLevelsAnimator.Play("BackButtonShow", 0, 0);

                StartCoroutine(RefreshLevelsCoroutine(LevelSelectControler.Instance.levelsScrollRectsHolder.transform.GetChild(selectedWorld).gameObject));

                SoundManager.Instance.Play_WorldsToLevelsSwipe();
            }
            else
            {
                // Locked world: the selection still moves to it, and the card plays its
                // locked-click clip and sound. canSelectWorld stays true, so it can be tapped
                // again at once.
                if (GlobalVariables.selectedWorld != worldIndex)
                {
                    GlobalVariables.selectedWorld = worldIndex;
                    selectedWorld = worldIndex;
                }


                LevelSelectControler.Instance.worldsScrollRectHolder.transform.GetChild(worldIndex).GetComponent<Animator>().Play("WorldLockedClick", 0, 0f);

                SoundManager.Instance.Play_LockedWorldClick();
            }
        }
    }

    /// <summary>
    /// Switches the visible level strip. After a 0.34 s wait it swaps the active holder, rebinds
    /// the shared scroll buttons, moves focus from the old current element to element 0, snaps the
    /// strip to its start, clears the busy flag, and restarts idle animations.
    /// </summary>
    IEnumerator RefreshLevelsCoroutine(GameObject selectedWorldLevelsScrollRectHolder)
    {
        if (!refreshLevelsWorking)
        {
            refreshLevelsWorking = true;
            yield return new WaitForSeconds(0.34f);

            // The holder at lastSelectedWorld is switched off first, then the new one on. If they
            // are the same holder it ends up active.
            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.GetChild(lastSelectedWorld).gameObject.SetActive(false);
            lastSelectedWorld = selectedWorld;
            selectedWorldLevelsScrollRectHolder.SetActive(true);

            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().SetScrollRect();

            LevelSelectControler.Instance.currentScrollForwardButton.onClick.RemoveAllListeners();
            LevelSelectControler.Instance.currentScrollForwardButton.onClick.AddListener(selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().ForwardButtonPressed);

            LevelSelectControler.Instance.currentScrollBackwardButton.onClick.RemoveAllListeners();
            LevelSelectControler.Instance.currentScrollBackwardButton.onClick.AddListener(selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().BackwardButtonPressed);

            // The element that was current keeps its focus settings unless they are cleared here.
            // Otherwise two cards would take raycasts after the jump to element 0.
            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().currentElement].GetComponent<Canvas>().overrideSorting = false;
            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().currentElement].GetComponent<GraphicRaycaster>().enabled = false;

            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().currentElement = 0;
            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().newLerpPosition = new Vector3(selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().snapPositions[selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().currentElement], 0f, 0f);

            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<Canvas>().overrideSorting = true;
            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().listOfElements[0].GetComponent<GraphicRaycaster>().enabled = true;
            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().SetVisibleElements();

            selectedWorldLevelsScrollRectHolder.transform.GetChild(0).localPosition = selectedWorldLevelsScrollRectHolder.transform.GetChild(0).GetComponent<ScrollRectSnapController>().newLerpPosition;
            // The flag is cleared before the idle animations start, so a new refresh may begin
            // while they are still waiting.
            refreshLevelsWorking = false;

            StartCoroutine(SetAnimationsForSelectedWorld(selectedWorldLevelsScrollRectHolder.transform.GetChild(0), -1, -1));
        }
    }

    /// <summary>
    /// Handles a tap on a level card. levelIndex is the zero-based level number in the selected
    /// world.
    /// </summary>
    public void LevelSelected(int levelIndex)
    {
        // Taps only count while the selected world's levels holder is active in the hierarchy.
        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.GetChild(selectedWorld).gameObject.activeInHierarchy)
        {
            // A tap is ignored while the world strip's ScrollRect still has any horizontal
            // velocity, so a swipe that ends on a card does not start a level.
            if (canSelectLevel && LevelSelectControler.Instance.worldsScrollRectHolder.transform.parent.GetComponent<ScrollRect>().velocity.x == 0)
            {
                if (GlobalVariables.levelStars[GlobalVariables.selectedWorld][levelIndex] >= 0)
                {
                    // Both locks go on before the load starts: canSelectLevel stops repeated taps
                    // and the click blocker covers the screen. Neither is released in this class,
                    // and the next Awake resets canSelectLevel.
                    canSelectLevel = false;

                    LevelSelectControler.Instance.clickBlocker.SetActive(true);

                    GlobalVariables.selectedLevel = levelIndex;
                    selectedLevel = levelIndex;

                    if (!GlobalVariables.alreadyEnteredLevelSelectPhase)
                    {
                        GlobalVariables.alreadyEnteredLevelSelectPhase = true;
                    }

                    // Only sceneToLoad and the selection are set here. Loading the level is left
                    // to AssetBundleManager's AssetBundleDownloadSceneCheck.
                    GlobalVariables.sceneToLoad = "Level";
                    AssetBundleManager.Instance.AssetBundleDownloadSceneCheck();


                    SoundManager.Instance.Stop_MenuMusic();
                    SoundManager.Instance.Play_LevelSelected();
                }
                else
                {
                    // Locked level: its card plays the locked-click clip, with the same sound as a
                    // locked world.
                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (GlobalVariables.selectedWorld + 1) + "/Holder/Level" + (levelIndex + 1)).GetComponent<Animator>().Play("LevelLockedClick", 0, 0f);
                    SoundManager.Instance.Play_LockedWorldClick();
                }
            }
        }
    }

    /// <summary>
    /// Shows the loading overlay with its arriving transition and the icon at "First", then loads
    /// the scene named "LoadingScene" after the given delay in seconds.
    /// </summary>
    public IEnumerator LoadLevelAfterDelay(float delay)
    {
        LevelSelectControler.Instance.loadingHolder.SetActive(true);
        LevelSelectControler.Instance.loadingHolder.GetComponent<LoadingControler>().SetGameplayIconAndText();
        LevelSelectControler.Instance.loadingHolder.GetComponent<LoadingControler>().IconPlayFirst();
        LevelSelectControler.Instance.loadingHolder.transform.GetChild(0).GetComponent<Animator>().Play("LoadingTransitionArriving", 0, 0f);

        yield return new WaitForSeconds(delay);

        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// The start button is disabled first so a second press cannot start another coroutine. It is
    /// started by name, so it can also be stopped by name.
    /// </summary>
    public void PlayButtonPressed()
    {
        LevelSelectControler.Instance.startButton.enabled = false;
        StartCoroutine("PlayButtonCoroutine");
    }

    /// <summary>
    /// A returning player (first story done or regular tutorial done) goes to the level-select
    /// menu, with ads and any pending unlock. A new player is sent straight into level 1 of world
    /// 1.
    /// </summary>
    private IEnumerator PlayButtonCoroutine()
    {
        SoundManager.Instance.Play_ButtonClick();

        if (GlobalVariables.firstStoryCompleted || PlayerPrefs.HasKey("TutorialCompletedRegular"))
        {
            // The current menu closes, then after 0.64 s the level-select menu is shown.
            LevelSelectControler.Instance.menuManager.CloseMenu(LevelSelectControler.Instance.menuManager.currentMenu.gameObject);

            yield return new WaitForSeconds(0.64f);

            LevelSelectControler.Instance.menuManager.ShowMenu(LevelSelectControler.Instance.levelSelectMenu);

            // Outside isAmazon an interstitial is requested for the start button; otherwise a
            // different ad call is made.
            if (!GlobalVariables.isAmazon)
            {              
                ZenvirixCMS.Instance.ShowInterstitial(ZenvirixCMS.startButtonInterstitial);
            }
            else
            {
                ZenvirixCMS.Instance.ShowChartboostAd();
            }

            // This starts the unlock that Awake held back, then clears the flag so it plays once.
            if (GlobalVariables.playWorldUnlockedOnStart)
            {
                StartCoroutine("UnlockNewWorldOrLevel");
                GlobalVariables.playWorldUnlockedOnStart = false;
            }

            // First rating prompt: shown once SecondEnter is set and neither AlreadyRated nor
            // Rate1 is stored. Rate1 is saved before the popup opens.
            if (PlayerPrefs.GetInt("AlreadyRated") != 7 && PlayerPrefs.GetInt("Rate1") != 17 && PlayerPrefs.GetInt("SecondEnter") == 7)
            {
                PlayerPrefs.SetInt("Rate1", 17);
                PlayerPrefs.Save();

                LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.ratePopup);

                HideCurrentLevelNativeAd();
            }
        }
        else
        {
            // New player: world 0, level 0 is selected, and gameMode and locationIndex are copied
            // from the arrays for that level before loading.
            GlobalVariables.selectedWorld = 0;
            LevelSelectControler.Instance.clickBlocker.SetActive(true);

            GlobalVariables.selectedLevel = 0;
            selectedLevel = 0;
            GlobalVariables.gameMode = GlobalVariables.levelTypes[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];
            GlobalVariables.locationIndex = GlobalVariables.levelLocations[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];

            if (!GlobalVariables.alreadyEnteredLevelSelectPhase)
            {
                GlobalVariables.alreadyEnteredLevelSelectPhase = true;
            }

            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (GlobalVariables.selectedWorld + 1) + "/Holder/Level1").GetComponent<Animator>().Play("LevelUnlockedClick", 0, 0f);

            GlobalVariables.sceneToLoad = "Level";
            AssetBundleManager.Instance.AssetBundleDownloadSceneCheck();

            SoundManager.Instance.Stop_MenuMusic();
            SoundManager.Instance.Play_LevelSelected();
        }
    }

    /// <summary>
    /// Disables the raycaster on the coins bar's canvas (two parents above the coins text) so it
    /// ignores taps while settings are open. BackFromSettings turns it back on.
    /// </summary>
    public void ShowSettingsMenu()
    {
        LevelSelectControler.Instance.coinsNumber.transform.parent.parent.GetComponent<GraphicRaycaster>().enabled = false;

        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Opens the studio's page, adds coinsForFacebookPageLike to the coins, and stores the new
    /// total with the AlreadyLiked marker. The coins text on screen changes only when
    /// ShowPlusCoinsAnimationForLike finishes its 1.6 s wait.
    /// </summary>
    public void FollowUsOnFacebookButtonClick()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudioPage/");

        GlobalVariables.coins += GlobalVariables.coinsForFacebookPageLike;
        PlayerPrefs.SetInt("Coins", GlobalVariables.coins);

        PlayerPrefs.SetInt("AlreadyLiked", 7);
        PlayerPrefs.Save();
        StartCoroutine("ShowPlusCoinsAnimationForLike");

        SoundManager.Instance.Play_ButtonClick();
        SoundManager.Instance.Play_AddCoins();
    }

    /// <summary>
    /// The shop opens only when the visible strip also accepts taps: the world strip while
    /// canSelectWorld is true, or the level strip while canSelectLevel is true. Without in-apps,
    /// the watch-video popup opens instead.
    /// </summary>
    public void AddCoinsButtonClick()
    {
        if ((canSelectWorld && LevelSelectControler.Instance.worldsScrollRectHolder.activeInHierarchy)
            || (canSelectLevel && !LevelSelectControler.Instance.worldsScrollRectHolder.activeInHierarchy))
        {
            if(GlobalVariables.hasInapps)
            {
                LevelSelectControler.Instance.menuManager.ShowMenu(LevelSelectControler.Instance.shopPopup);
            }
            else
            {
                LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.watchVideoPopup);
            }

            SoundManager.Instance.Play_ButtonClick();
        }
    }

    /// <summary>
    /// Outside isAmazon it asks the ad helper whether a rewarded video is available, passing 6. The
    /// click sound plays either way.
    /// </summary>
    public void WatchVideoAd()
    {
        if (!GlobalVariables.isAmazon)
        {
            ZenvirixCMS.Instance.IsVideoRewardAvailable(6);
        }

        SoundManager.Instance.Play_ButtonClick();
    }

    public void CancelWatchingVideoAd()
    {
        SoundManager.Instance.Play_ButtonClick();
    }

    public void BackFromLanguageSelect()
    {
        SoundManager.Instance.Play_ButtonClick();
    }

    public void GoToLanguageSelect()
    {
        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Turning sound off plays no click, since sound is already off. Turning it on sets the flag
    /// first, so the click is heard.
    /// </summary>
    public void SoundOnOff()
    {
        if (SoundManager.soundOn == 1)
        {
            SoundManager.soundOn = 0;
            LevelSelectControler.Instance.toggleSoundAnimator.Play("ToggleSwitchOFF", 0, 0f);
        }
        else
        {
            SoundManager.soundOn = 1;
            SoundManager.Instance.Play_ButtonClick();
            LevelSelectControler.Instance.toggleSoundAnimator.Play("ToggleSwitchON", 0, 0f);
        }

        // The choice is stored as 1 or 0 under "SoundOn" and saved at once. Awake reads
        // SoundManager.soundOn to set the toggle.
        PlayerPrefs.SetInt("SoundOn", SoundManager.soundOn);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Turning music off stops it before the flag is cleared. Turning it on sets the flag, plays
    /// the click, then starts music. The value is stored under "MusicOn".
    /// </summary>
    public void MusicOnOff()
    {
        if (SoundManager.musicOn == 1)
        {
            SoundManager.Instance.Stop_MenuMusic();
            SoundManager.musicOn = 0;
            LevelSelectControler.Instance.toggleMusicAnimator.Play("ToggleSwitchOFF", 0, 0f);
        }
        else
        {
            SoundManager.musicOn = 1;
            SoundManager.Instance.Play_ButtonClick();
            SoundManager.Instance.Play_MenuMusic();
            LevelSelectControler.Instance.toggleMusicAnimator.Play("ToggleSwitchON", 0, 0f);
        }

        PlayerPrefs.SetInt("MusicOn", SoundManager.musicOn);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Outside isAmazon the exit interstitial is requested; in the isAmazon case the button does
    /// nothing.
    /// </summary>
    public void QuitGameButtonClick()
    {
        if (!GlobalVariables.isAmazon)
        {
            ZenvirixCMS.Instance.ShowExitInterstitial(ZenvirixCMS.exitInterstitial);
        }
    }

    /// <summary>
    /// Click sound plays always; the cross-promotion panel opens only outside isAmazon.
    /// </summary>
    public void ShowCrosPromotion()
    {
        SoundManager.Instance.Play_ButtonClick();

        if (!GlobalVariables.isAmazon)
        {
            LevelSelectControler.Instance.menuManager.ShowMenu(LevelSelectControler.Instance.crossPromotionPanel);
        }
    }

    /// <summary>
    /// Order matters: DeselectCurrentlySelectedLanguage reads LanguageManager.selectedLanguage, so
    /// it must run before ChangeLanguage. Tips, notifications and all labels are rebuilt after the
    /// change so they read the new strings.
    /// </summary>
    public void ClickedOnLanguage(string newLanguage)
    {
        DeselectCurrentlySelectedLanguage();
        SetLanguageSelectionGraphics(newLanguage);
        LanguageManager.Instance.ChangeLanguage(newLanguage);
        GlobalVariables.globalVariables.GetComponent<TipsManager>().ParseTips();
        GlobalVariables.globalVariables.GetComponent<NotificationsManager>().ChangeNotificationsAccordingToLanguage();
        RefreshTexts();
        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Re-reads every localized label from LanguageManager. Each label tagged "UpperCase" in the
    /// scene gets its string in upper case; any other tag gets it as is. Cross-promotion app names
    /// are refreshed by their own components.
    /// </summary>
    public void RefreshTexts()
    {
        if (LevelSelectControler.Instance.hiddenObjectsMainText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.hiddenObjectsMainText.text = LanguageManager.hiddenObjects.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.hiddenObjectsMainText.text = LanguageManager.hiddenObjects;
        }

        if (LevelSelectControler.Instance.nameOfTheApplicationText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.nameOfTheApplicationText.text = LanguageManager.nameOfApplication.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.nameOfTheApplicationText.text = LanguageManager.nameOfApplication;
        }

        LevelSelectControler.Instance.startCrossPromotionHolder.GetComponent<StartCrossPromotion>().RefreshAppNames();

        if (LevelSelectControler.Instance.startCrossPromotionHeaderText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.startCrossPromotionHeaderText.text = LanguageManager.moreSimilarGames.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.startCrossPromotionHeaderText.text = LanguageManager.moreSimilarGames;
        }

        if (LevelSelectControler.Instance.selectYourLanguageText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.selectYourLanguageText.text = LanguageManager.selectYourLanguage.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.selectYourLanguageText.text = LanguageManager.selectYourLanguage;
        }

        if (LevelSelectControler.Instance.notificationsOnText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.notificationsOnText.text = LanguageManager.notificationsON.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.notificationsOnText.text = LanguageManager.notificationsON;
        }

        if (LevelSelectControler.Instance.notificationsOffText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.notificationsOffText.text = LanguageManager.notificationsOFF.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.notificationsOffText.text = LanguageManager.notificationsOFF;
        }

        if (LevelSelectControler.Instance.resetAllTutorialsButtonText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.resetAllTutorialsButtonText.text = LanguageManager.resetAllTutorials.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.resetAllTutorialsButtonText.text = LanguageManager.resetAllTutorials;
        }

        if (LevelSelectControler.Instance.areYouReadyForOurNewGamesText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.areYouReadyForOurNewGamesText.text = LanguageManager.areYouReadyForOurNewGames.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.areYouReadyForOurNewGamesText.text = LanguageManager.areYouReadyForOurNewGames;
        }

        if (LevelSelectControler.Instance.crosspromotionCharacterYesButtonText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.crosspromotionCharacterYesButtonText.text = LanguageManager.yes.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.crosspromotionCharacterYesButtonText.text = LanguageManager.yes;
        }

        if (LevelSelectControler.Instance.crosspromotionCharacterNoButtonText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.crosspromotionCharacterNoButtonText.text = LanguageManager.no.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.crosspromotionCharacterNoButtonText.text = LanguageManager.no;
        }

        LevelSelectControler.Instance.crossPromotionPanel.GetComponent<ExitCrossPromotion>().RefreshAppNames();

        if (LevelSelectControler.Instance.rateTakeMomentToReviewText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.rateTakeMomentToReviewText.text = LanguageManager.pleaseTakeMomentToReview.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.rateTakeMomentToReviewText.text = LanguageManager.pleaseTakeMomentToReview;
        }

        if (LevelSelectControler.Instance.rateButtonText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.rateButtonText.text = LanguageManager.yes.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.rateButtonText.text = LanguageManager.yes;
        }

        if (LevelSelectControler.Instance.rateLaterButtonText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.rateLaterButtonText.text = LanguageManager.no.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.rateLaterButtonText.text = LanguageManager.no;
        }

        if (LevelSelectControler.Instance.pleaseTurnOnInternetConnectionText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.pleaseTurnOnInternetConnectionText.text = LanguageManager.pleaseTurnOnInternetConnection.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.pleaseTurnOnInternetConnectionText.text = LanguageManager.pleaseTurnOnInternetConnection;
        }

        if (LevelSelectControler.Instance.noInternetConnectionOkText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.noInternetConnectionOkText.text = LanguageManager.ok.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.noInternetConnectionOkText.text = LanguageManager.ok;
        }

        if (LevelSelectControler.Instance.downloadingContentForNewWorldText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.downloadingContentForNewWorldText.text = LanguageManager.downloadingContentForNewWorld.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.downloadingContentForNewWorldText.text = LanguageManager.downloadingContentForNewWorld;
        }

        if (LevelSelectControler.Instance.watchVideoToGetMoreCoinsText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.watchVideoToGetMoreCoinsText.text = LanguageManager.watchVideoToGetMoreCoins.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.watchVideoToGetMoreCoinsText.text = LanguageManager.watchVideoToGetMoreCoins;
        }

        if (LevelSelectControler.Instance.watchVideoNoText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.watchVideoNoText.text = LanguageManager.no.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.watchVideoNoText.text = LanguageManager.no;
        }

        if (LevelSelectControler.Instance.watchVideoYesText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.watchVideoYesText.text = LanguageManager.yes.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.watchVideoYesText.text = LanguageManager.yes;
        }

        if (LevelSelectControler.Instance.videoNotAvailableText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.videoNotAvailableText.text = LanguageManager.videoNotAvailable.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.videoNotAvailableText.text = LanguageManager.videoNotAvailable;
        }

        if (LevelSelectControler.Instance.videoNotAvailableOkText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.videoNotAvailableOkText.text = LanguageManager.ok.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.videoNotAvailableOkText.text = LanguageManager.ok;
        }

        if (LevelSelectControler.Instance.restorInappsButtonText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.restorInappsButtonText.text = LanguageManager.restore.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.restorInappsButtonText.text = LanguageManager.restore;
        }

        if (LevelSelectControler.Instance.watchVideoShopButtonText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.watchVideoShopButtonText.text = LanguageManager.watchVideo.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.watchVideoShopButtonText.text = LanguageManager.watchVideo;
        }

        if (LevelSelectControler.Instance.shopPopupShopText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.shopPopupShopText.text = LanguageManager.shop.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.shopPopupShopText.text = LanguageManager.shop;
        }

        if (LevelSelectControler.Instance.coins600BuyText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.coins600BuyText.text = LanguageManager.buy.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.coins600BuyText.text = LanguageManager.buy;
        }

        if (LevelSelectControler.Instance.coins1500BuyText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.coins1500BuyText.text = LanguageManager.buy.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.coins1500BuyText.text = LanguageManager.buy;
        }

        if (LevelSelectControler.Instance.coins2500BuyText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.coins2500BuyText.text = LanguageManager.buy.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.coins2500BuyText.text = LanguageManager.buy;
        }

        if (LevelSelectControler.Instance.coins1500BuyRemoveAdsText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.coins1500BuyRemoveAdsText.text = LanguageManager.buy.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.coins1500BuyRemoveAdsText.text = LanguageManager.buy;
        }

        if (LevelSelectControler.Instance.coins2500BuyRemoveAdsText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.coins2500BuyRemoveAdsText.text = LanguageManager.buy.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.coins2500BuyRemoveAdsText.text = LanguageManager.buy;
        }

        if (LevelSelectControler.Instance.removeAdsBuyText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.removeAdsBuyText.text = LanguageManager.buy.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.removeAdsBuyText.text = LanguageManager.buy;
        }

        if (LevelSelectControler.Instance.pleaseUpdateGameText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.pleaseUpdateGameText.text = LanguageManager.pleaseUpdateGame.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.pleaseUpdateGameText.text = LanguageManager.pleaseUpdateGame;
        }

        if (LevelSelectControler.Instance.pleaseUpdateGameYesButtnText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.pleaseUpdateGameYesButtnText.text = LanguageManager.yes.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.pleaseUpdateGameYesButtnText.text = LanguageManager.yes;
        }

        if (LevelSelectControler.Instance.dailyRewardHeaderText.tag == "UpperCase")
        {
            LevelSelectControler.Instance.dailyRewardHeaderText.text = LanguageManager.dailyReward.ToUpper();
        }
        else
        {
            LevelSelectControler.Instance.dailyRewardHeaderText.text = LanguageManager.dailyReward;
        }

        // World cards: an unlocked world shows the "world" text and its 1-based number. A locked
        // world shows the "locked" text with an empty number.
        for (int i = 1; i < GlobalVariables.levelStars.Length + 1; i++)
        {
            if (GlobalVariables.levelStars[i - 1][0] >= 0)
            {
                if (LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i)).GetComponent<WorldInterface>().worldUnlockedHeaderText.tag == "UpperCase")
                {
                    LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i)).GetComponent<WorldInterface>().worldUnlockedHeaderText.text = LanguageManager.world.ToUpper();
                }
                else
                {
                    LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i)).GetComponent<WorldInterface>().worldUnlockedHeaderText.text = LanguageManager.world;
                }

                LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i)).GetComponent<WorldInterface>().worldNumberText.text = (i).ToString();
            }
            else
            {
                if (LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i)).GetComponent<WorldInterface>().worldLockedHeaderText.tag == "UpperCase")
                {
                    LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i)).GetComponent<WorldInterface>().worldLockedHeaderText.text = LanguageManager.locked.ToUpper();
                }
                else
                {
                    LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i)).GetComponent<WorldInterface>().worldLockedHeaderText.text = LanguageManager.locked;
                }

                LevelSelectControler.Instance.worldsScrollRectHolder.transform.Find("World" + (i)).GetComponent<WorldInterface>().worldNumberText.text = string.Empty;
            }

            // Each level's header is the name of its gameplay type for types 0 to 10. Any other
            // type keeps its old header.
            for (int j = 1; j < GlobalVariables.levelStars[i - 1].Count + 1; j++)
            {
                switch (GlobalVariables.levelTypes[i - 1][j - 1])
                {
                    case 0:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.classic.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.classic;
                        }
                        break;
                    case 1:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.timeAttack.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.timeAttack;
                        }
                        break;
                    case 2:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.hiddenPictures.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.hiddenPictures;
                        }
                        break;
                    case 3:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.silhouettes.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.silhouettes;
                        }
                        break;
                    case 4:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.jumbledWords.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.jumbledWords;
                        }
                        break;
                    case 5:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.flashlight.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.flashlight;
                        }
                        break;
                    case 6:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.sceneParts.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.sceneParts;
                        }
                        break;
                    case 7:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.findTheDifference.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.findTheDifference;
                        }
                        break;
                    case 8:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.mosaic.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.mosaic;
                        }
                        break;
                    case 9:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.memoryGame.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.memoryGame;
                        }
                        break;
                    case 10:
                        if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.tag == "UpperCase")
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.story.ToUpper();
                        }
                        else
                        {
                            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelUnlockedHeaderText.text = LanguageManager.story;
                        }
                        break;
                    default:
                        break;
                }
                if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().remainingPointsToNextStarText.tag == "UpperCase")
                {
                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().remainingPointsToNextStarText.text = LanguageManager.pointsToNextStar.ToUpper();
                }
                else
                {
                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().remainingPointsToNextStarText.text = LanguageManager.pointsToNextStar; //Remaining number of points
                }

                // The locked header is only written for locked levels, while the points and
                // three-stars labels are written for every level.
                if (GlobalVariables.levelStars[i - 1][j - 1] < 0)
                {
                    if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelLockedHeaderText.tag == "UpperCase")
                    {
                        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelLockedHeaderText.text = LanguageManager.locked.ToUpper();
                    }
                    else
                    {
                        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().levelLockedHeaderText.text = LanguageManager.locked;
                    }
                }
                if (LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().youNeed3StarsText.tag == "UpperCase")
                {
                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().youNeed3StarsText.text = LanguageManager.youNeed3StarsToUnlockThisLevel.ToUpper();
                }
                else
                {
                    LevelSelectControler.Instance.levelsScrollRectsHolder.transform.Find("LevelsHolder" + (i) + "/Holder/Level" + (j)).GetComponent<LevelInterface>().youNeed3StarsText.text = LanguageManager.youNeed3StarsToUnlockThisLevel;
                }
            }
        }
    }

    /// <summary>
    /// Maps a language code to its button child and plays "LanguageON". Codes not in the list do
    /// nothing.
    /// </summary>
    public void SetLanguageSelectionGraphics(string language)
    {
        switch (language)
        {
            case "en":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("English").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "fr":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("French").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "de":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("German").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "ru":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Russian").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "it":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Italian").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "es":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Spanish").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "pt":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Portuguese").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "tr":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Turkish").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "nl":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Dutch").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "da":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Danish").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "fi":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Finnish").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "sv":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Swedish").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "sr":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Serbian").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "in":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Indonesian").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
            case "uk":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Ukrainian").GetChild(0).GetComponent<Animator>().Play("LanguageON", 0, 0f);
                break;
        }
    }

    /// <summary>
    /// Plays "LanguageOFF" on the button of the language currently stored in LanguageManager. It
    /// must run before that value changes.
    /// </summary>
    public void DeselectCurrentlySelectedLanguage()
    {
        switch (LanguageManager.selectedLanguage)
        {
            case "en":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("English").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "fr":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("French").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "de":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("German").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "ru":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Russian").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "it":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Italian").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "es":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Spanish").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "pt":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Portuguese").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "tr":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Turkish").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "nl":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Dutch").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "da":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Danish").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "fi":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Finnish").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "sv":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Swedish").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "sr":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Serbian").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "in":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Indonesian").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
            case "uk":
                LevelSelectControler.Instance.languageButtonsHolder.transform.Find("Ukrainian").GetChild(0).GetComponent<Animator>().Play("LanguageOFF", 0, 0f);
                break;
        }
    }

    /// <summary>
    /// Storing AlreadyRated as 7 stops every rating prompt, since each prompt checks that value
    /// first.
    /// </summary>
    public void RateGameButton()
    {
        PlayerPrefs.SetInt("AlreadyRated", 7);
        PlayerPrefs.Save();
        LevelSelectControler.Instance.menuManager.RateButtonClicked();
        LevelSelectControler.Instance.menuManager.ClosePopUpMenu(LevelSelectControler.Instance.ratePopup);

        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Colors the first starNumber star images white and leaves the rest as they are. Example:
    /// starNumber 3 whitens images 0, 1 and 2. It also stores AlreadyRated, so no prompt appears
    /// again.
    /// </summary>
    public void RateGameStar(int starNumber)
    {
        PlayerPrefs.SetInt("AlreadyRated", 7);
        PlayerPrefs.Save();

        for (int i = 0; i < LevelSelectControler.Instance.rateStarImagesFrom1to5.Length; i++)
        {
            if (i < starNumber)
            {
                LevelSelectControler.Instance.rateStarImagesFrom1to5[i].color = Color.white;
            }
        }

        LevelSelectControler.Instance.menuManager.RateButtonClicked();
        LevelSelectControler.Instance.menuManager.ClosePopUpMenu(LevelSelectControler.Instance.ratePopup);

        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Each "later" stores the next marker in order: Rate1, then Rate2, then Rate3. The third also
    /// stores AlreadyRated, so after three postponements no prompt is shown again.
    /// </summary>
    public void RateGameLater()
    {
        if (PlayerPrefs.GetInt("Rate1") != 17)
        {
            PlayerPrefs.SetInt("Rate1", 17);
        }
        else if (PlayerPrefs.GetInt("Rate2") != 27)
        {
            PlayerPrefs.SetInt("Rate2", 27);
        }
        else if (PlayerPrefs.GetInt("Rate3") != 37)
        {
            PlayerPrefs.SetInt("Rate3", 37);
            PlayerPrefs.SetInt("AlreadyRated", 7);
        }

        PlayerPrefs.Save();
        LevelSelectControler.Instance.menuManager.ClosePopUpMenu(LevelSelectControler.Instance.ratePopup);

        SoundManager.Instance.Play_ButtonClick();
    }

    public void PlayButtonClickSound()
    {
        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Turning off cancels all local notifications and stores 0 under "NotificationsOn". Turning on
    /// only stores the flag and 1; no notification is scheduled here.
    /// </summary>
    public void NotificationsButton()
    {
        if (GlobalVariables.notificationsOn)
        {
            GlobalVariables.notificationsOn = false;
            PlayerPrefs.SetInt("NotificationsOn", 0);
            PlayerPrefs.Save();

            GlobalVariables.globalVariables.GetComponent<NotificationsManager>().CancelAllNotificationsLocaly();

            LevelSelectControler.Instance.toggleNotificationsAnimator.Play("ToggleButtonOFF", 0, 0f);

            SoundManager.Instance.Play_ButtonClick();
        }
        else
        {
            GlobalVariables.notificationsOn = true;
            PlayerPrefs.SetInt("NotificationsOn", 1);
            PlayerPrefs.Save();

            SoundManager.Instance.Play_ButtonClick();
            LevelSelectControler.Instance.toggleNotificationsAnimator.Play("ToggleButtonON", 0, 0f);
        }
    }

    /// <summary>
    /// Restores taps on the coins bar, jumps the world-level animator to the end (normalized time
    /// 1) of its visible-levels clip, and snaps the world strip to the nearest snap point.
    /// </summary>
    public void BackFromSettings()
    {
        LevelSelectControler.Instance.coinsNumber.transform.parent.parent.GetComponent<GraphicRaycaster>().enabled = true;

        LevelSelectControler.Instance.worldLevelAnimator.Play("WorldSelectedLevelSelectionVisible", 0, 1);

        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().SetLerpPositionToClosestSnapPoint();
    }

    /// <summary>
    /// After 0.3 s it shows the coin pop-up with coinsForWatchedVideo, then hides it 2.6 s later.
    /// It does not change the coin count or its text.
    /// </summary>
    public IEnumerator ShowPlusCoinsAnimation()
    {
        yield return new WaitForSeconds(0.3f);

        LevelSelectControler.Instance.plusCoinsHolder.SetActive(true);
        LevelSelectControler.Instance.plusCoinsNumberText.text = "+" + GlobalVariables.coinsForWatchedVideo;
        LevelSelectControler.Instance.plusCoinsHolder.transform.GetChild(0).GetComponent<Animator>().Play("+Coins", 0, 0f);

        yield return new WaitForSeconds(2.6f);

        LevelSelectControler.Instance.plusCoinsHolder.SetActive(false);
    }

    /// <summary>
    /// The like button is hidden for good and the pop-up shows the reward. The coins text is
    /// updated only after 1.6 s, when the pop-up closes.
    /// </summary>
    public IEnumerator ShowPlusCoinsAnimationForLike()
    {
        LevelSelectControler.Instance.facebookLikeButton.SetActive(false);

        LevelSelectControler.Instance.plusCoinsHolder.SetActive(true);
        LevelSelectControler.Instance.plusCoinsNumberText.text = "+" + GlobalVariables.coinsForFacebookPageLike;
        LevelSelectControler.Instance.plusCoinsHolder.transform.GetChild(0).GetComponent<Animator>().Play("+Coins", 0, 0f);

        yield return new WaitForSeconds(1.6f);

        LevelSelectControler.Instance.coinsNumber.text = GlobalVariables.coins.ToString();
        LevelSelectControler.Instance.plusCoinsHolder.SetActive(false);
    }

    //native ads
    public void ShowCurrentLevelNativeAd()
    {
        // Native ads are only used outside isAmazon and while remove-ads is not bought. The ad
        // component sits at "NativeAdHolder/NativeAdHolder" inside the selected world's holder.
        if (!GlobalVariables.isAmazon && !GlobalVariables.removeAdsBought)
        {
            FacebookNativeAd currentNativeAdScript = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (GlobalVariables.selectedWorld + 1) + "/Holder/NativeAdHolder/NativeAdHolder").GetComponent<FacebookNativeAd>();
            currentNativeAdScript.LoadAd();
        }
    }

    public void HideCurrentLevelNativeAd()
    {
        // Cancels any load in progress and hides the ad. Every rating popup calls this, so the ad
        // is not loading under the popup.
        if (!GlobalVariables.isAmazon && !GlobalVariables.removeAdsBought)
        {
            FacebookNativeAd currentNativeAdScript = LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder" + (GlobalVariables.selectedWorld + 1) + "/Holder/NativeAdHolder/NativeAdHolder").GetComponent<FacebookNativeAd>();
            currentNativeAdScript.CancelLoading();
            currentNativeAdScript.HideNativeAd();
        }
    }

    /// <summary>
    /// Returns true as soon as any one of the ten tutorial keys exists, checked in a fixed order,
    /// and false if none exists.
    /// </summary>
    public bool CheckIfAtLeastOneTutorialIsPlayed()
    {
        if (PlayerPrefs.HasKey("TutorialCompletedRegular"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedTimeAttack"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedPictures"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedSilhouettes"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedAnagram"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedFlashlight"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedSceneParts"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedFindTheDifference"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedMosaicGame"))
        {
            return true;
        }
        else if (PlayerPrefs.HasKey("TutorialCompletedMemoryGame"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// For each of the ten tutorials it deletes the PlayerPrefs key and clears the matching
    /// GlobalVariables flag. It then logs the reset, disables the reset button and returns to the
    /// level-select menu.
    /// </summary>
    public void ResetAllTutorials()
    {
        PlayerPrefs.DeleteKey("TutorialCompletedRegular");
        GlobalVariables.tutorialCompletedRegular = false;

        PlayerPrefs.DeleteKey("TutorialCompletedTimeAttack");
        GlobalVariables.tutorialCompletedTimeAttack = false;

        PlayerPrefs.DeleteKey("TutorialCompletedPictures");
        GlobalVariables.tutorialCompletedPictures = false;

        PlayerPrefs.DeleteKey("TutorialCompletedSilhouettes");
        GlobalVariables.tutorialCompletedSilhouettes = false;

        PlayerPrefs.DeleteKey("TutorialCompletedAnagram");
        GlobalVariables.tutorialCompletedAnagram = false;

        PlayerPrefs.DeleteKey("TutorialCompletedFlashlight");
        GlobalVariables.tutorialCompletedFlashlight = false;

        PlayerPrefs.DeleteKey("TutorialCompletedSceneParts");
        GlobalVariables.tutorialCompletedSceneParts = false;

        PlayerPrefs.DeleteKey("TutorialCompletedFindTheDifference");
        GlobalVariables.tutorialCompletedFindTheDifference = false;

        PlayerPrefs.DeleteKey("TutorialCompletedMosaicGame");
        GlobalVariables.tutorialCompletedMosaicGame = false;

        PlayerPrefs.DeleteKey("TutorialCompletedMemoryGame");
        GlobalVariables.tutorialCompletedMemoryGame = false;

        GlobalVariables.globalVariables.FlurryEvent("TutorialsResetButtonClicked");

        GameObject.Find("ResetButton/Panel").GetComponent<Button>().interactable = false;

        LevelSelectControler.Instance.menuManager.ShowMenu(LevelSelectControler.Instance.levelSelectMenu);

        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Counts only levels with more than zero stars that are not type 10, so locked levels (-1) add
    /// nothing. Example: stars [3,5,-1] with types [0,10,2] give 3.
    /// </summary>
    public void SetNewTotalNumberOfStars()
    {
        totalPlayerStars = 0;

        for (int i = 0; i < GlobalVariables.levelStars.Length; i++)
        {
            for (int j = 0; j < GlobalVariables.levelStars[i].Count; j++)
            {
                if (GlobalVariables.levelStars[i][j] > 0 && GlobalVariables.levelTypes[i][j] != 10)
                {
                    totalPlayerStars += GlobalVariables.levelStars[i][j];
                }
            }
        }
    }

    /// <summary>
    /// Passes the product ID straight to the in-app helper; the purchase result is handled there.
    /// </summary>
    public void AttemptBuyInapp(string ID)
    {
        ZenvirixAndroidInApps.Instance.BuyInApp(ID);
    }

    public void RestoreInapps()
    {
        ZenvirixAndroidInApps.Instance.RestoreInapps();
    }

    /// <summary>
    /// Opens the store page for GlobalVariables.applicationID so the player can install the newer
    /// version.
    /// </summary>
    public void GoToShopToUpdateGame()
    {
        Application.OpenURL("market://details?id=" + GlobalVariables.applicationID);
    }

    /// <summary>
    /// Wipes story progress and every level's stars and points, both in memory and in PlayerPrefs,
    /// then shows world 1 again. The first level of the first world is the only one left unlocked,
    /// with 0 stars.
    /// </summary>
    public void ResetProgress()
    {
        GlobalVariables.lastPlayedStoryWorld = -1;
        PlayerPrefs.SetInt("LastPlayedStoryWorld", -1);
        GlobalVariables.lastPlayedStoryWorld = -1;
        PlayerPrefs.SetInt("LastPlayedStoryLevel", -1);

        // The story location list and choice names are emptied in memory and saved as empty
        // strings.
        GlobalVariables.storyLocations.Clear();
        GlobalVariables.choiceXmlNames.Clear();

        PlayerPrefs.SetString("StoryLocations", string.Empty);
        PlayerPrefs.SetString("ChoiceXmls", string.Empty);

        // Rebuilds "StarsPoints_World{i}" as "points,stars" pairs joined by '#' with no trailing
        // '#'. World 0 level 0 gets "0,0"; every other level gets "0,-1". Example: three levels in
        // world 0 give "0,0#0,-1#0,-1"; in another world, "0,-1#0,-1#0,-1".
        for (int i = 0; i < GlobalVariables.levelTypes.Length; i++)
        {
            string stars = string.Empty;
            string points = string.Empty;

            for (int j = 0; j < GlobalVariables.levelTypes[i].Count; j++)
            {
                if (i == 0 && j == 0)
                {
                    points += "0,0#";

                    GlobalVariables.levelStars[i][j] = 0;
                    GlobalVariables.levelPoints[i][j] = 0;
                }
                else if (j < GlobalVariables.levelTypes[i].Count - 1)
                {
                    points += "0,-1#";

                    GlobalVariables.levelStars[i][j] = -1;
                    GlobalVariables.levelPoints[i][j] = 0;
                }
                else
                {
                    points += "0,-1";

                    GlobalVariables.levelStars[i][j] = -1;
                    GlobalVariables.levelPoints[i][j] = 0;
                }

                // Writes "Difficulties_World{i}" as one zero per level, comma-separated. Example:
                // three levels give "0,0,0".
                if (j == 0)
                {
                    stars += "0";
                }
                else
                {
                    stars += ",0";
                }
            }

            PlayerPrefs.SetString("StarsPoints_World" + i, points);

            PlayerPrefs.SetString("Difficulties_World" + i, stars);
        }

        // Selection goes back to world 0, the world strip snaps there, the levels view is shown,
        // and world 0's strip is refreshed.
        GlobalVariables.selectedWorld = 0;
        selectedWorld = 0;

        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().currentElement = GlobalVariables.selectedWorld;
        LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().newLerpPosition = new Vector3(LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().snapPositions[GlobalVariables.selectedWorld], 0f, 0f);
        LevelSelectControler.Instance.worldsScrollRectHolder.transform.localPosition = LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().newLerpPosition;
        LevelSelectControler.Instance.worldLevelAnimator.Play("WorldSelectedLevelSelectionVisible", 0, 0);

        StartCoroutine(RefreshLevelsCoroutine(LevelSelectControler.Instance.levelsScrollRectsHolder.transform.GetChild(selectedWorld).gameObject));

        // If level 1 is a type 10 level, its play button, which is hidden at 5 stars, is shown
        // again.
        if (GlobalVariables.levelTypes[0][0] == 10)
        {
            LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder1/Holder/Level1").GetComponent<LevelInterface>().playButtonGameObject.SetActive(true);
        }

        // Clears the first level's star fills to 0 and shows its points label again.
        // SetWorldAndLevelsParameters does not reset fills for levels it leaves alone.
        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder1/Holder/Level1").GetComponent<LevelInterface>().pointsToNextStarHolder.SetActive(true);
        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder1/Holder/Level1").GetComponent<LevelInterface>().star1FillImage.fillAmount = 0.0f;
        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder1/Holder/Level1").GetComponent<LevelInterface>().star2FillImage.fillAmount = 0.0f;
        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder1/Holder/Level1").GetComponent<LevelInterface>().star3FillImage.fillAmount = 0.0f;
        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder1/Holder/Level1").GetComponent<LevelInterface>().star4FillImage.fillAmount = 0.0f;
        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.FindChild("LevelsHolder1/Holder/Level1").GetComponent<LevelInterface>().star5FillImage.fillAmount = 0.0f;

        // All PlayerPrefs changes above are saved once here, and the reset-progress button is then
        // disabled.
        PlayerPrefs.Save();

        GameObject.Find("ResetProgressButton").GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Ignored while a level refresh is pending. It plays the levels-to-worlds transition, turns
    /// off the level strip after 1 s, blocks world taps for 1.1 s, rebinds the shared scroll
    /// buttons to the world strip, and hides the back button.
    /// </summary>
    public void BackToWorldSelectButton()
    {
        if (!refreshLevelsWorking)
        {
            StartCoroutine("TurnOffCurrentLevelSelectScroll");
            LevelSelectControler.Instance.worldLevelAnimator.Play("LevelsToWorlds", 0, 0);

            StartCoroutine("CanClickOnWorldRegulator");
            LevelSelectControler.Instance.mainMenuBackground.Play("BackgroundLevelsToWorlds", 0, 0);

            LevelSelectControler.Instance.currentScrollForwardButton.onClick.RemoveAllListeners();
            LevelSelectControler.Instance.currentScrollForwardButton.onClick.AddListener(LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().ForwardButtonPressed);

            LevelSelectControler.Instance.currentScrollBackwardButton.onClick.RemoveAllListeners();
            LevelSelectControler.Instance.currentScrollBackwardButton.onClick.AddListener(LevelSelectControler.Instance.worldsScrollRectHolder.GetComponent<ScrollRectSnapController>().BackwardButtonPressed);

            LevelSelectControler.Instance.backButtonWorldsLevelsAnimator.Play("BackButtonHide", 0, 0);

            SoundManager.Instance.Play_WorldsToLevelsSwipe();
        }
    }

    /// <summary>
    /// The world index is read after the 1 s wait, not when the back button was pressed. A
    /// selection that changes during the wait picks a different holder.
    /// </summary>
    private IEnumerator TurnOffCurrentLevelSelectScroll()
    {
        yield return new WaitForSeconds(1f);

        LevelSelectControler.Instance.levelsScrollRectsHolder.transform.GetChild(GlobalVariables.selectedWorld).gameObject.SetActive(false);
    }

    /// <summary>
    /// Values under 1000 are printed as they are. Larger values use a space as the thousands
    /// separator, each group after the first with three digits.
    /// </summary>
    public string FormatPointsText(int points)
    {
        // Examples: 999 gives "999"; 1005 gives "1 005"; 1234567 gives "1 234 567". A negative
        // value falls into the last branch and is printed as is, such as "-50".
        string result = string.Empty;

        if (points >= 1000000)
        {
            result += (points / 1000000) + " ";
            // The middle group is (points % 1000000) / 1000, padded to three digits. Example:
            // 2005300 gives "2 005 300".
            result += ((points % 1000000) / 1000).ToString("000") + " " + (points % 1000).ToString("000");
        }
        else if (points >= 1000)
        {
            result += (points / 1000) + " " + (points % 1000).ToString("000");
        }
        else if (points < 1000)
        {
            result += points + "";
        }

        return result;
    }
}
