/*
 * Drives the menu program end to end through the Menu helper. Each Run or RunWith starts a new
 * process with the given key=value entries as arguments, feeds the commands one per line and
 * returns the printed lines for the asserts. Runs on one Menu share its save folder, so a later
 * Run is a restart that reads what an earlier one saved, while a new Menu starts from an empty
 * save. Purchases go through ZenvirixAndroidInApps, which has fixed prices and never pays, and ads
 * through ZenvirixCMS, where a requested video counts as watched.
 */
using System.Linq;
using Xunit;

public class CoinsRatingAdsTests
{
    [Fact]
    public void CoinButtonOpensTheShopWithTheStorePricesAndCoinAmounts()
    {
        // The price texts take the fixed prices of ZenvirixAndroidInApps, so coins2500RAPriceText
        // shows the $2.99 of coins2500Price; the amount text is the pack size itself.
        string output = new Menu().Run("AddCoinsButtonClick", "show Canvas/coins600PriceText", "show Canvas/coins2500RAPriceText", "show Canvas/coins1500AmountText", "show Canvas/removeAdsPriceText");

        Assert.Contains("animation Canvas/StartMenu Close\nanimation Canvas/shopPopup Open\nsound buttonClick", output);
        Assert.Contains("text=\"$0.99\"", Menu.Shown(output, "coins600PriceText"));
        Assert.Contains("text=\"$2.99\"", Menu.Shown(output, "coins2500RAPriceText"));
        Assert.Contains("text=\"1500\"", Menu.Shown(output, "coins1500AmountText"));
        Assert.Contains("text=\"$1.99\"", Menu.Shown(output, "removeAdsPriceText"));
    }

    [Fact]
    public void WatchedVideoAddsItsCoinsSavesThemAndShowsThePlusCoins()
    {
        Menu menu = new Menu();
        // The save starts with 10 coins and the video adds 25, so 10 + 25 = 35 is shown and saved.
        // The waits split the plus-coins display in time: at 0.3 s the holder is up, by 0.3 + 2.7
        // = 3.0 s it is hidden.
        string output = menu.RunWith(new[] { "Coins=10" }, "WatchVideoAd", "wait 0.3", "show plusCoinsHolder", "show Canvas/plusCoinsNumberText", "show coinsNumber",
            "wait 2.7", "show plusCoinsHolder", "CancelWatchingVideoAd");

        // ZenvirixCMS prints this line and then calls the reward handler with the same id, so 6 is
        // the id WatchVideoAd asks for.
        Assert.Contains("ad rewarded video 6 watched", output);
        Assert.Contains("text=\"35\"", Menu.Shown(output, "coinsNumber"));
        Assert.Contains("text=\"+25\"", Menu.Shown(output, "plusCoinsNumberText"));
        Assert.Contains("animation Canvas/plusCoinsHolder/PlusCoins +Coins", output);
        // Passing true takes the first show line, printed at 0.3 s; Shown otherwise returns the
        // last one, printed at 3.0 s.
        Assert.Contains("active=True", Menu.Shown(output, "plusCoinsHolder", true));
        Assert.Contains("active=False", Menu.Shown(output, "plusCoinsHolder"));
        Assert.Equal("35", menu.Saved("Coins"));
        Assert.EndsWith("sound buttonClick\n", output);
    }

    [Fact]
    public void LikeOpensThePageAddsTheCoinsAndTheButtonStaysHidden()
    {
        Menu menu = new Menu();
        string output = menu.Run("FollowUsOnFacebookButtonClick", "show Canvas/facebookLikeButton", "wait 1.6", "show coinsNumber");
        // The second Run reads the first one's save, so the hidden button and the 50 coins must
        // survive a restart; a new Menu, with its own empty save, still shows the button.
        string restarted = menu.Run("show Canvas/facebookLikeButton", "show coinsNumber");

        Assert.Contains("open https://www.facebook.com/", output);
        Assert.Contains("active=False", Menu.Shown(output, "facebookLikeButton"));
        Assert.Contains("text=\"50\"", Menu.Shown(output, "coinsNumber"));
        Assert.Equal("50", menu.Saved("Coins"));
        Assert.Contains("active=False", Menu.Shown(restarted, "facebookLikeButton"));
        Assert.Contains("text=\"50\"", Menu.Shown(restarted, "coinsNumber"));
        Assert.Contains("active=True", Menu.Shown(new Menu().Run("show Canvas/facebookLikeButton"), "facebookLikeButton"));
    }

    [Fact]
    public void PurchasesAndRestoreAnswerUnpaidAndGrantNothing()
    {
        Menu menu = new Menu();
        // Both purchases and the restore are answered unpaid, so coins stay 0, the remove-ads
        // button stays usable and removeAdsBought stays false.
        string output = menu.Run("AttemptBuyInapp coins2500", "AttemptBuyInapp removeads", "RestoreInapps", "show coinsNumber", "show Canvas/removeAdsButton", "show GlobalVariables");

        Assert.Contains("billing purchase coins2500: not paid\nbilling purchase removeads: not paid\nbilling restore: nothing owned", output);
        Assert.Contains("text=\"0\"", Menu.Shown(output, "coinsNumber"));
        Assert.Contains("interactable=True", Menu.Shown(output, "removeAdsButton"));
        Assert.Contains("removeAdsBought=False", Menu.Shown(output, "GlobalVariables"));
        // Saved gives null when no Coins line exists; it reads PlayerPrefs.txt with
        // File.ReadAllLines, which throws if the file was never written.
        Assert.Null(menu.Saved("Coins"));
    }

    [Fact]
    public void SavedAdRemovalSwapsTheBundledPacksAndLeavesTheNativeAdAlone()
    {
        // RemoveAdsBought=1 disables the remove-ads button and shows coinsPack2Holder instead of
        // the bundle holder; the native ad commands then sent after opening world 1 must print no
        // native ad line.
        string output = new Menu().RunWith(new[] { "RemoveAdsBought=1" }, "show Canvas/removeAdsButton", "show Canvas/coinsPack2Holder", "show Canvas/coinsPack3PlusRemoveAdsHolder",
            "WorldSelected 0", "wait 1", "ShowCurrentLevelNativeAd", "HideCurrentLevelNativeAd");

        Assert.Contains("interactable=False", Menu.Shown(output, "removeAdsButton"));
        Assert.Contains("active=True", Menu.Shown(output, "coinsPack2Holder"));
        Assert.Contains("active=False", Menu.Shown(output, "coinsPack3PlusRemoveAdsHolder"));
        Assert.DoesNotContain("native ad", output);
    }

    [Fact]
    public void SecondStartWithWorldTwoOpenAsksForARatingOnce()
    {
        Menu menu = new Menu();
        // Three starts on one save: the first with world 2 open asks nothing, the second opens the
        // prompt and saves Rate2=27, the third, reading that, asks nothing.
        string first = menu.RunWith(new[] { Menu.WorldTwoOpen }, "show ratePopup");
        string second = menu.Run("show ratePopup");
        string third = menu.Run("show ratePopup");

        Assert.Contains("ratePopup active=False", first);
        Assert.Contains("animation Canvas/ratePopup Open", second);
        Assert.Contains("ratePopup active=True", second);
        Assert.Equal("27", menu.Saved("Rate2"));
        Assert.Contains("ratePopup active=False", third);
    }

    [Fact]
    public void FifthWorldOpenAfterTheSecondStageAsksForTheThirdStage()
    {
        Menu menu = new Menu();
        // RunWith without commands is only a first start; with Rate1 and Rate2 preset and the
        // fifth world open, the second start asks the third stage and saves Rate3=37.
        menu.RunWith(new[] { "StarsPoints_World4=0,0#0,-1#0,-1#0,-1#0,-1#0,-1", "Rate1=17", "Rate2=27" });
        string second = menu.Run("show ratePopup");

        Assert.Contains("ratePopup active=True", second);
        Assert.Equal("37", menu.Saved("Rate3"));
    }

    [Fact]
    public void StartButtonOnALaterStartAsksForAnInterstitialAndTheFirstStageOnce()
    {
        Menu menu = new Menu();
        string first = menu.RunWith(new[] { "TutorialCompletedRegular=1" }, "PlayButtonPressed", "wait 1");
        // At 0.6 s the level select is still inactive; by 0.7 s it has opened, interstitial 1 is
        // asked for and the rate popup follows, saving Rate1=17. Neither run prints a scene, since
        // with the tutorial done the start button stays in the menu.
        string second = menu.Run("PlayButtonPressed", "show startButton", "wait 0.6", "show levelSelectMenu", "wait 0.1", "show ratePopup");
        string third = menu.Run("PlayButtonPressed", "wait 1");

        Assert.DoesNotContain("ratePopup Open", first);
        Assert.Contains("animation Canvas/StartMenu Close", second);
        Assert.Contains("enabled=False", Menu.Shown(second, "startButton"));
        Assert.Contains("levelSelectMenu active=False", second);
        Assert.Contains("animation Canvas/levelSelectMenu Open\nad interstitial 1 asked for: nothing shown\nanimation Canvas/ratePopup Open", second);
        Assert.Contains("ratePopup active=True", second);
        Assert.Equal("17", menu.Saved("Rate1"));
        Assert.Contains("ad interstitial 1 asked for", third);
        Assert.DoesNotContain("ratePopup Open", third);
        Assert.DoesNotContain("scene", second + third);
    }

    [Fact]
    public void RateLaterAdvancesOneStageAPressAndTheThirdEndsThePrompts()
    {
        Menu menu = new Menu();
        // Two presses in one run write Rate1=17 then Rate2=27, leaving Rate3 and AlreadyRated
        // unwritten, so Saved gives null; the press in the next run writes Rate3=37 with
        // AlreadyRated=7.
        string output = menu.Run("RateGameLater", "RateGameLater");
        string[] twoPresses = { menu.Saved("Rate1"), menu.Saved("Rate2"), menu.Saved("Rate3"), menu.Saved("AlreadyRated") };
        menu.Run("RateGameLater");

        Assert.Equal(new[] { "17", "27", null, null }, twoPresses);
        Assert.Equal("37", menu.Saved("Rate3"));
        Assert.Equal("7", menu.Saved("AlreadyRated"));
        Assert.Equal(2, output.Split('\n').Count(line => line == "sound buttonClick"));
    }

    [Fact]
    public void StarRatingWhitensTheStarsUpToItOpensTheStoreAndCloses()
    {
        Menu menu = new Menu();
        menu.RunWith(new[] { Menu.WorldTwoOpen });
        // Star 4 and those below it turn white (1,1,1) and star 5 stays grey (0.5,0.5,0.5); the
        // store opens before the popup closes and AlreadyRated=7 is saved.
        string output = menu.Run("RateGameStar 4", "show ratePopup");

        Assert.Contains("open market://details?id=com.example.hiddenobjects\nanimation Canvas/ratePopup Close", output);
        Assert.Contains("color=1,1,1", Menu.Shown(output, "ratePopup/RateStar4"));
        Assert.Contains("color=0.5,0.5,0.5", Menu.Shown(output, "ratePopup/RateStar5"));
        Assert.Contains("ratePopup active=False", output);
        Assert.Equal("7", menu.Saved("AlreadyRated"));
    }

    [Fact]
    public void RateButtonMarksRatedAndOpensTheStore()
    {
        Menu menu = new Menu();
        menu.RunWith(new[] { Menu.WorldTwoOpen });
        string output = menu.Run("RateGameButton");

        Assert.Contains("open market://details?id=com.example.hiddenobjects\nanimation Canvas/ratePopup Close\nsound buttonClick", output);
        Assert.Equal("7", menu.Saved("AlreadyRated"));
    }

    [Fact]
    public void NewerGameDataVersionAsksForAnUpdateThatOpensTheStore()
    {
        string output = new Menu().RunWith(new[] { "gameVersionFromXML=11" }, "show pleaseUpdateGamePopup", "GoToShopToUpdateGame");

        Assert.Contains("pleaseUpdateGamePopup active=True", output);
        Assert.Contains("text=\"A new version is available. Update the game?\"", Menu.Shown(new Menu().Run("show Canvas/pleaseUpdateGameText"), "pleaseUpdateGameText"));
        Assert.EndsWith("open market://details?id=com.example.hiddenobjects\n", output);
        Assert.Contains("pleaseUpdateGamePopup active=False", new Menu().Run("show pleaseUpdateGamePopup"));
    }

    [Fact]
    public void CrossPromotionShowsItsPanelAndQuitEndsThroughTheExitInterstitial()
    {
        // Quit goes through the exit interstitial with id 2, whose ZenvirixCMS method calls
        // Application.Quit; the output must end there, so PlayButtonClickSound, typed after it,
        // prints nothing.
        string output = new Menu().Run("ShowCrosPromotion", "show crossPromotionPanel/AppName1", "QuitGameButtonClick", "PlayButtonClickSound");

        Assert.Contains("sound buttonClick\nanimation Canvas/StartMenu Close\nanimation Canvas/crossPromotionPanel Open", output);
        Assert.Contains("text=\"Mystery Mansion\"", Menu.Shown(output, "AppName1"));
        Assert.EndsWith("ad exit interstitial 2 asked for: nothing shown\nquit\n", output);
    }

    [Fact]
    public void NativeAdShowAndHideReachTheSameAdOfTheChosenWorldAfterItsListHides()
    {
        // WorldSelected 1 picks the second world, LevelsHolder2; after going back and waiting 1.5
        // s, show and hide still reach that world's native ad, whose load, cancel and hide lines
        // come in this order.
        string output = new Menu().RunWith(new[] { Menu.WorldTwoOpen }, "WorldSelected 1", "wait 1", "BackToWorldSelectButton", "wait 1.5", "ShowCurrentLevelNativeAd", "HideCurrentLevelNativeAd");
        string ad = "native ad Canvas/levelsScrollRectsHolder/LevelsHolder2/Holder/NativeAdHolder/NativeAdHolder ";

        Assert.Contains(ad + "load: no ad network\n" + ad + "cancel\n" + ad + "hide", output);
    }
}
