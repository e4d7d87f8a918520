/*
 * Checks unlocks handed to the menu as a worldLevelUnlock entry, and the two reset buttons. An
 * unlock scrolls to its world or level, plays the locked-to-unlocked animation behind the click
 * blocker, then frees the blocker and clears the entry; with playWorldUnlockedOnStart set it waits
 * for the start button instead. Resets rewrite or delete saved keys and disable their buttons, and
 * a restart on the same save checks what was kept.
 */
using System.Linq;
using Xunit;

public class UnlockResetTests
{
    /// <summary>
    /// World 1's first two levels carry 10000,5 and the third 0,0, the pair WorldTwoOpen gives an
    /// open first level; the rest are 0,-1.
    /// </summary>
    const string WorldOneDone = "StarsPoints_World0=10000,5#10000,5#0,0#0,-1#0,-1#0,-1";

    [Fact]
    public void WorldUnlockMovesToTheWorldAndPlaysItsUnlockBehindTheClickBlocker()
    {
        // The blocker is up at start and the world list at x=-700; by 3.2 s World2 shows unlocked,
        // and by 3.2 + 1.9 = 5.1 s the blocker is off and worldLevelUnlock is empty.
        string output = new Menu().RunWith(new[] { WorldOneDone, Menu.WorldTwoOpen, "worldLevelUnlock=1_1#0_0" },
            "show clickBlocker", "show worldsScrollRectHolder", "wait 3.2", "show World2", "wait 1.9", "show clickBlocker", "show GlobalVariables");
        string world = "animation Canvas/WorldsScrollRect/worldsScrollRectHolder/World2 ";

        Assert.Contains("active=True", Menu.Shown(output, "clickBlocker", true));
        Assert.Contains("x=-700 ", Menu.Shown(output, "worldsScrollRectHolder"));
        Assert.Contains(world + "WorldLockedIdle", output);
        Assert.Contains(world + "WorldLockedUnlocked\nsound levelUnlock", output);
        Assert.Contains("analytics WorldUnlocked World=2", output);
        Assert.Contains("active=True", Menu.Shown(output, "World2/unlockedElementsHolder"));
        Assert.Contains("active=False", Menu.Shown(output, "World2/lockedElementsHolder"));
        Assert.Contains("active=False", Menu.Shown(output, "clickBlocker"));
        Assert.Contains("worldLevelUnlock=\"\"", Menu.Shown(output, "GlobalVariables"));
        Assert.DoesNotContain("error", output);
    }

    [Fact]
    public void LevelUnlockOpensTheListOnThatLevelWhichEndsUnlocked()
    {
        // Level3 first shows locked with the list at x=-1800; after 3.4 s it has played only
        // LevelLockedUnlocked, never LevelUnlockedIdle, and rests with its unlocked holder shown.
        string output = new Menu().RunWith(new[] { WorldOneDone, "worldLevelUnlock=0_0#2_0" }, "show LevelsHolder1/Holder", "wait 3.4", "show clickBlocker", "show LevelsHolder1/Holder");
        string level = "animation Canvas/levelsScrollRectsHolder/LevelsHolder1/Holder/Level3 ";

        Assert.Contains("x=-1800 ", Menu.Shown(output, "Holder", true));
        Assert.Contains("animation=LevelLockedIdle shown=True", Menu.Shown(output, "Holder/Level3", true));
        Assert.Contains("active=True", Menu.Shown(output, "Holder/Level3/lockedHolder", true));
        Assert.Contains("sound levelUnlock\n" + level + "LevelLockedUnlocked", output);
        Assert.DoesNotContain(level + "LevelUnlockedIdle", output);
        Assert.Contains("active=False", Menu.Shown(output, "clickBlocker"));
        Assert.Contains("active=True", Menu.Shown(output, "Holder/Level3/unlockedHolder"));
        Assert.Contains("active=False", Menu.Shown(output, "Holder/Level3/lockedHolder"));
    }

    [Fact]
    public void DeferredUnlockWaitsForTheStartButton()
    {
        // At 2 s both entries are unchanged; the world unlock plays only after PlayButtonPressed
        // opens the level select, and by 6 s both entries are cleared.
        string output = new Menu().RunWith(new[] { WorldOneDone, Menu.WorldTwoOpen, "TutorialCompletedRegular=1", "worldLevelUnlock=1_1#0_0", "playWorldUnlockedOnStart=true" },
            "wait 2", "show GlobalVariables", "PlayButtonPressed", "wait 6", "show GlobalVariables");

        Assert.Contains("playWorldUnlockedOnStart=True worldLevelUnlock=\"1_1#0_0\"", Menu.Shown(output, "GlobalVariables", true));
        Assert.True(output.IndexOf("WorldLockedUnlocked") > output.IndexOf("animation Canvas/levelSelectMenu Open"));
        Assert.Contains("playWorldUnlockedOnStart=False worldLevelUnlock=\"\"", Menu.Shown(output, "GlobalVariables"));
    }

    [Fact]
    public void ResettingTutorialsDeletesTheirKeysAndDisablesTheButton()
    {
        Menu menu = new Menu();
        // After ResetAllTutorials both keys are deleted, so Saved gives null and the flags read
        // false; the panel, enabled before, is disabled and stays so on restart, where no tutorial
        // key is left.
        string output = menu.RunWith(new[] { "TutorialCompletedRegular=1", "TutorialCompletedMosaicGame=1" },
            "show ResetButton/Panel", "ResetAllTutorials", "show ResetButton/Panel", "show GlobalVariables", "show levelSelectMenu");
        string restarted = menu.Run("show ResetButton/Panel");

        Assert.Contains("interactable=True", Menu.Shown(output, "Panel", true));
        Assert.Contains("analytics TutorialsResetButtonClicked", output);
        Assert.Contains("interactable=False", Menu.Shown(output, "Panel"));
        Assert.Contains("tutorialCompletedRegular=False", Menu.Shown(output, "GlobalVariables"));
        Assert.Contains("tutorialCompletedMosaicGame=False", Menu.Shown(output, "GlobalVariables"));
        Assert.Contains("levelSelectMenu active=True", output);
        Assert.Null(menu.Saved("TutorialCompletedRegular"));
        Assert.Null(menu.Saved("TutorialCompletedMosaicGame"));
        Assert.Contains("interactable=False", Menu.Shown(restarted, "Panel"));
    }

    [Fact]
    public void ResettingProgressRewritesTheSaveAndShowsWorldOneAsNew()
    {
        Menu menu = new Menu();
        // The reset runs with world 2 chosen and extra progress saved; the worlds list then
        // returns to element 0 with only LevelsHolder1 shown and world 1's stars at fill 0.
        string output = menu.RunWith(new[] { WorldOneDone, Menu.WorldTwoOpen, "Difficulties_World0=2,2,2,2,2,2", "selectedWorld=1", "StoryLocations=3" },
            "WorldSelected 1", "wait 1", "ResetProgress", "wait 1", "show worldsScrollRectHolder", "show LevelsHolder1", "show LevelsHolder2", "show ResetProgressButton", "show GlobalVariables");
        string restarted = menu.Run("show World1/collectedStarsNumberText", "show World2/worldLockedHeaderText");

        Assert.DoesNotContain("error", output);
        // The pairs fall back to world 1's first level open and all else locked, and difficulties
        // to zero for every level.
        Assert.Equal("0,0#0,-1#0,-1#0,-1#0,-1#0,-1", menu.Saved("StarsPoints_World0"));
        Assert.Equal("0,-1#0,-1#0,-1#0,-1#0,-1#0,-1", menu.Saved("StarsPoints_World1"));
        Assert.Equal("0,0,0,0,0,0", menu.Saved("Difficulties_World0"));
        // StoryLocations is kept as an empty value: Saved gives "" for a present key, null for a
        // missing one.
        Assert.Equal("", menu.Saved("StoryLocations"));
        Assert.Equal("-1", menu.Saved("LastPlayedStoryWorld"));
        Assert.Contains("currentElement=0 ", Menu.Shown(output, "worldsScrollRectHolder"));
        Assert.Contains("worldsScrollRectHolder active=True snapPositions=", output);
        Assert.Contains("active=True", Menu.Shown(output, "LevelsHolder1"));
        Assert.Contains("active=False", Menu.Shown(output, "LevelsHolder2"));
        Assert.Contains("fill=0 ", Menu.Shown(output, "LevelsHolder1/Holder/Level1/star1FillImage"));
        Assert.Contains("fill=0 ", Menu.Shown(output, "LevelsHolder1/Holder/Level1/star5FillImage"));
        Assert.Contains("interactable=False", Menu.Shown(output, "ResetProgressButton"));
        // levelStars follows the rewritten pairs: 0 for world 1's first level, -1 for every other.
        Assert.Contains("levelStars=[[0,-1,-1,-1,-1,-1],[-1,-1,-1,-1,-1,-1]", Menu.Shown(output, "GlobalVariables"));
        Assert.Contains("text=\"0\"", Menu.Shown(restarted, "collectedStarsNumberText"));
        Assert.Contains("text=\"LOCKED\"", Menu.Shown(restarted, "worldLockedHeaderText"));
    }
}
