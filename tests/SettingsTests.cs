/*
 * Checks the settings toggles and the language choice, most of them over two starts on one save so
 * that each saved value is seen again after a restart. A toggle's state shows in the animation its
 * animator plays or rests on, and a sound shows as an output line only when it plays.
 */
using System.Linq;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void SoundOffSilencesSoundsIsSavedAndHoldsAfterARestart()
    {
        Menu menu = new Menu();
        // With sound off, the click asked for right after prints nothing, and SoundOn is saved as
        // 0.
        string first = menu.Run("SoundOnOff", "PlayButtonClickSound");
        string soundOff = menu.Saved("SoundOn");
        // The restart reads SoundOn=0 and rests on ToggleSwitchOFF; toggling back plays the click
        // before the ON animation and saves 1.
        string second = menu.Run("show toggleSoundAnimator", "SoundOnOff", "PlayButtonClickSound");

        Assert.Contains("animation Canvas/toggleSoundAnimator ToggleSwitchOFF", first);
        Assert.DoesNotContain("sound buttonClick", first);
        Assert.Equal("0", soundOff);
        Assert.Contains("animation=ToggleSwitchOFF", Menu.Shown(second, "toggleSoundAnimator"));
        Assert.Contains("sound buttonClick\nanimation Canvas/toggleSoundAnimator ToggleSwitchON", second);
        Assert.Equal("1", menu.Saved("SoundOn"));
    }

    [Fact]
    public void MusicOffStopsTheMusicAndTheNextStartIsSilent()
    {
        Menu menu = new Menu();
        string first = menu.Run("MusicOnOff");
        // MusicOn is read only after this second run has turned music back on, hence 1.
        string second = menu.Run("show toggleMusicAnimator", "MusicOnOff");

        Assert.Contains("sound menuMusic stopped\nanimation Canvas/toggleMusicAnimator ToggleSwitchOFF", first);
        Assert.Equal("1", menu.Saved("MusicOn"));
        Assert.Contains("animation=ToggleSwitchOFF", Menu.Shown(second, "toggleMusicAnimator"));
        // The restart begins silent, so its single menuMusic line comes from turning music back
        // on.
        Assert.Equal(1, second.Split('\n').Count(line => line == "sound menuMusic"));
        Assert.Contains("sound buttonClick\nsound menuMusic\nanimation Canvas/toggleMusicAnimator ToggleSwitchON", second);
    }

    [Fact]
    public void NotificationsOffCancelsTheReminderAndOnOnlySavesTheFlag()
    {
        Menu menu = new Menu();
        // The reminder scheduled at start fires in 86400 s, 24 hours; off cancels id 1, and on
        // only saves the flag, so afterOff, the output from the cancel onward, holds no new
        // schedule.
        string output = menu.Run("NotificationsButton", "show GlobalVariables", "NotificationsButton");
        string afterOff = output.Substring(output.IndexOf("notification 1 cancelled"));

        Assert.Contains("notification 1 scheduled in 86400 s: New mysteries are waiting: Come back and find the hidden objects!", output);
        Assert.Contains("notification 1 cancelled\nanimation Canvas/toggleNotificationsAnimator ToggleButtonOFF\nsound buttonClick", output);
        Assert.Contains("notificationsOn=False", Menu.Shown(output, "GlobalVariables"));
        Assert.Contains("sound buttonClick\nanimation Canvas/toggleNotificationsAnimator ToggleButtonON", afterOff);
        Assert.DoesNotContain("scheduled", afterOff);
        Assert.Equal("1", menu.Saved("NotificationsOn"));
        // A new save with NotificationsOn=0 starts on the OFF animation.
        Assert.Contains("animation=ToggleButtonOFF", new Menu().RunWith(new[] { "NotificationsOn=0" }, "show toggleNotificationsAnimator"));
    }

    [Fact]
    public void GermanWritesEveryLabelTipsReminderAndNamesAndHoldsAfterARestart()
    {
        Menu menu = new Menu();
        // Choosing German switches the toggles, reschedules the reminder in German and relabels
        // headers, level and world labels, both cross-promotion name lists and the tips; the
        // restart keeps de.
        string output = menu.Run("ClickedOnLanguage de", "show Canvas", "show GlobalVariables");
        string restarted = menu.Run("show hiddenObjectsMainText");

        Assert.Contains("animation Canvas/languageButtonsHolder/English/Toggle LanguageOFF\nanimation Canvas/languageButtonsHolder/German/Toggle LanguageON", output);
        Assert.Contains("notification 1 scheduled in 86400 s: Neue Rätsel warten auf dich: Komm zurück und finde die versteckten Objekte!", output);
        Assert.Contains("text=\"Wähle deine Sprache\"", Menu.Shown(output, "Canvas/selectYourLanguageText"));
        Assert.Contains("text=\"TÄGLICHE BELOHNUNG\"", Menu.Shown(output, "Canvas/dailyRewardHeaderText"));
        Assert.Contains("text=\"KLASSISCH\"", Menu.Shown(output, "Canvas/levelsScrollRectsHolder/LevelsHolder1/Holder/Level1/levelUnlockedHeaderText"));
        Assert.Contains("text=\"GESPERRT\"", Menu.Shown(output, "Canvas/WorldsScrollRect/worldsScrollRectHolder/World2/worldLockedHeaderText"));
        Assert.Contains("text=\"Spukschloss\"", Menu.Shown(output, "Canvas/crossPromotionPanel/AppName2"));
        Assert.Contains("text=\"Spukschloss\"", Menu.Shown(output, "Canvas/startCrossPromotionHolder/AppName2"));
        Assert.Contains("tips=[\"Tippe auf die Lupe", Menu.Shown(output, "GlobalVariables"));
        Assert.Equal("de", menu.Saved("Language"));
        Assert.Contains("animation Canvas/languageButtonsHolder/German/Toggle LanguageON", restarted);
        Assert.Contains("text=\"Versteckte Objekte\"", restarted);
    }

    [Fact]
    public void EachLanguageButtonGivesItsOwnLanguage()
    {
        string[] codes = { "en", "fr", "de", "ru", "it", "es", "pt", "tr", "nl", "da", "fi", "sv", "sr", "in", "uk" };
        string[] buttons = { "English", "French", "German", "Russian", "Italian", "Spanish", "Portuguese", "Turkish", "Dutch", "Danish", "Finnish", "Swedish", "Serbian", "Indonesian", "Ukrainian" };
        // The save starts on Ukrainian, the last of the 15 buttons; each code is clicked in order
        // and the label shown after each click.
        string output = new Menu().RunWith(new[] { "Language=uk" }, codes.SelectMany(code => new[] { "ClickedOnLanguage " + code, "show selectYourLanguageText" }).ToArray());
        string[] labels = output.Split('\n').Where(line => line.StartsWith("selectYourLanguageText ")).ToArray();

        // Fifteen distinct label lines mean no two languages share a text.
        Assert.Equal(15, labels.Distinct().Count());
        Assert.Contains("Select your language", labels[0]);
        Assert.Contains("Оберіть мову", labels[14]);
        Assert.DoesNotContain("error", output);

        for (int i = 0; i < codes.Length; i++)
        {
            // The button turned off at click i is the one before it, (i + 14) % 15: i = 0 gives
            // 14, Ukrainian, the starting language, and i = 5 gives 4, Italian, before Spanish.
            Assert.Contains("animation Canvas/languageButtonsHolder/" + buttons[(i + 14) % 15] + "/Toggle LanguageOFF\nanimation Canvas/languageButtonsHolder/" + buttons[i] + "/Toggle LanguageON", output);
        }
    }

    [Fact]
    public void LanguageAndSettingsButtonsPlayTheClick()
    {
        string output = new Menu().Run("GoToLanguageSelect", "BackFromLanguageSelect", "PlayButtonClickSound", "ShowSettingsMenu", "BackFromSettings");

        // Five commands, four click sounds: one of them plays none.
        Assert.Equal(4, output.Split('\n').Count(line => line == "sound buttonClick"));
    }
}
