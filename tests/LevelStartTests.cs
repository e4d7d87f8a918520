/*
 * Checks how choosing a level leads to loading it. An unlocked level of a world in the build loads
 * after a two-second loading cover, a locked one only shakes, and a world outside the build first
 * downloads its bundle from the content address into the save folder, keeping it for later starts.
 * Commands take zero-based indexes while object and bundle names count from one, so WorldSelected
 * 3 with LevelSelected 0 asks for world4.bundle.
 */
using System.IO;
using Xunit;

public class LevelStartTests
{
    /// <summary>
    /// Opens the first level of world 4, whose levels these tests expect to be downloaded.
    /// </summary>
    const string WorldFourOpen = "StarsPoints_World3=0,0#0,-1#0,-1#0,-1#0,-1#0,-1";

    [Fact]
    public void UnlockedLevelInTheBuildLoadsUnderTheLoadingCoverAfterTwoSeconds()
    {
        string output = new Menu().Run("WorldSelected 0", "wait 1", "LevelSelected 0", "show clickBlocker", "show loadingHolder", "wait 1.9", "show GlobalVariables", "wait 0.1");

        Assert.Contains("active=True", Menu.Shown(output, "clickBlocker"));
        Assert.Contains("active=True", Menu.Shown(output, "loadingHolder/gameplayIconsHolder/GameplayIcon0"));
        Assert.Contains("active=False", Menu.Shown(output, "loadingHolder/gameplayIconsHolder/GameplayIcon1"));
        Assert.Contains("text=\"Classic\"", Menu.Shown(output, "loadingHolder/gameplayNameText"));
        Assert.Contains("animation Canvas/loadingHolder/LoadingTransition LoadingTransitionArriving\nsound menuMusic stopped\nsound levelSelected", output);
        // Nothing of a scene may be printed up to the show at 1.9 s; the scene comes only after
        // 0.1 s more, making the full 2 s.
        Assert.DoesNotContain("scene", output.Substring(0, output.IndexOf("GlobalVariables active")));
        Assert.EndsWith("scene LoadingScene\n", output);
        Assert.Contains("selectedLevel=0 ", Menu.Shown(output, "GlobalVariables"));
        Assert.Contains("sceneToLoad=\"Level\"", Menu.Shown(output, "GlobalVariables"));
    }

    [Fact]
    public void LockedLevelShakesAndLoadsNothing()
    {
        // LevelSelected 1 is Level2, still locked; even after 3 s, longer than the load delay, no
        // scene appears and the click blocker is off.
        string output = new Menu().Run("WorldSelected 0", "wait 1", "LevelSelected 1", "wait 3", "show clickBlocker");

        Assert.Contains("animation Canvas/levelsScrollRectsHolder/LevelsHolder1/Holder/Level2 LevelLockedClick\nsound lockedWorldClick", output);
        Assert.DoesNotContain("scene", output);
        Assert.Contains("active=False", Menu.Shown(output, "clickBlocker"));
    }

    [Fact]
    public void LevelOfAWorldOutsideTheBuildIsDownloadedOnceAndKept()
    {
        Menu menu = new Menu();
        string first = menu.RunWith(new[] { WorldFourOpen }, "WorldSelected 3", "wait 1", "LevelSelected 0", "show downloadingPopup", "wait 2.1");
        // The second run on the same save finds world4.bundle in the save folder and loads with no
        // request.
        string second = menu.Run("WorldSelected 3", "wait 1", "LevelSelected 0", "wait 2.1");

        Assert.Contains("animation Canvas/downloadingPopup Open\nrequest http://localhost/bundles/world4.bundle Success", first);
        Assert.Contains("active=False animation=Close", Menu.Shown(first, "downloadingPopup"));
        Assert.EndsWith("scene LoadingScene\n", first);
        Assert.True(File.Exists(Path.Combine(menu.saveFolder, "world4.bundle")));
        Assert.DoesNotContain("request", second);
        Assert.EndsWith("scene LoadingScene\n", second);
    }

    [Fact]
    public void ContentAddressThatDoesNotAnswerAsksForTheInternetAndLoadsNothing()
    {
        // The .invalid domain never resolves, so the request ends in ConnectionError; the game
        // shows the no-internet popup, frees the click blocker and loads nothing.
        string output = new Menu().RunWith(new[] { WorldFourOpen, "contentAddress=http://offline.invalid/bundles/" }, "WorldSelected 3", "wait 1", "LevelSelected 0", "wait 3", "show noInternetPopup", "show clickBlocker");

        Assert.Contains("request http://offline.invalid/bundles/world4.bundle ConnectionError", output);
        Assert.Contains("animation Canvas/noInternetPopup Open", output);
        Assert.Contains("active=True", Menu.Shown(output, "noInternetPopup"));
        Assert.Contains("active=False", Menu.Shown(output, "clickBlocker"));
        Assert.DoesNotContain("scene", output);
    }

    [Fact]
    public void NewPlayersStartButtonStartsWorldOneLevelOne()
    {
        // Without TutorialCompletedRegular the start button starts world 1 level 1 in Classic mode
        // directly, reported as gameMode=0 locationIndex=1, without closing the start menu, and
        // loads after 2 s.
        string output = new Menu().Run("PlayButtonPressed", "show GlobalVariables", "show startButton", "show loadingHolder/gameplayNameText", "wait 2");

        Assert.Contains("gameMode=0 locationIndex=1 ", Menu.Shown(output, "GlobalVariables"));
        Assert.Contains("enabled=False", Menu.Shown(output, "startButton"));
        Assert.Contains("text=\"Classic\"", Menu.Shown(output, "gameplayNameText"));
        Assert.Contains("sound buttonClick\nanimation Canvas/loadingHolder/gameplayIconsHolder/GameplayIcon0 First", output);
        Assert.DoesNotContain("animation Canvas/StartMenu Close", output);
        Assert.EndsWith("scene LoadingScene\n", output);
    }
}
