/*
 * Exercises the splash and main menu through the program's text commands: level and bus selection,
 * XP purchases, rewarded videos, store answers, dialogs, links and the exit ad. Each test begins
 * at the main menu reached by the GameTest base constructor with cleared prefs. Tests that need
 * saved progress set prefs and call Program.Start again. Assertions read visibility through Shown
 * and Get, along with prefs, MyGameConstants fields and the printed output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashPlaysTheMovieThenLoadsTheMainMenu()
    {
        // The base constructor already ran the splash, so its lines are in the output.
        string printed = Printed();
        Assert.Contains("[movie] Titan.mp4", printed);
        Assert.Contains("[scene] 1 MainMenu", printed);
        Assert.True(Shown("mainMenu"));
    }

    [Fact]
    public void MainMenuStartsWithMusicBusOneSavedProgressAndABannerAfterFiveSeconds()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 3);
        PlayerPrefs.SetInt(MyPlayerPrefs.XPs, 1200);
        Program.Start();
        // 4.8 s pass without a banner and 5.1 s show it, so the banner comes about five seconds
        // in.
        Run("wait 4.8");
        Assert.True(Get("MM").GetComponent<AudioSource>().isPlaying);
        // Bus 1 is owned once the menu starts.
        Assert.Equal(1, PlayerPrefs.GetInt("Bus1"));
        // 1200 XP is shown with a thousands separator.
        Assert.Equal("1,200", Get("XPText").GetComponent<Text>().text);
        // With 3 levels unlocked, level 3 has neither lock nor watch-video button, while level 4
        // is locked.
        Assert.False(Get("Lock3").activeSelf);
        Assert.False(Get("WatchVideo3").activeSelf);
        Assert.True(Get("Lock4").activeSelf);
        Assert.DoesNotContain("[ads] banner shown", Printed());
        Run("wait 0.3");
        Assert.Contains("[ads] banner shown", Printed());
    }

    [Fact]
    public void LevelSelectionOpensBusSelectionForAnUnlockedLevelAndGoesBack()
    {
        Run("click Menu PlayButtonClicked");
        Assert.True(Shown("levelSelection"));
        Assert.False(Shown("mainMenu"));
        Run("click Menu LevelButtonClicked 1");
        Assert.Equal(1, MyGameConstants.levelNo);
        Assert.True(Shown("busSelectionUI") && Shown("buses") && Shown("busSelectionBGCanvas"));
        Run("click Menu BackButtonBusSelectionClicked");
        Assert.True(Shown("levelSelection"));
        Assert.False(Shown("busSelectionUI"));
        // Drops earlier output so only the back click's interstitial is checked.
        Printed();
        Run("click Menu BackButtonLevelSelectionClicked");
        Assert.True(Shown("mainMenu"));
        Assert.Contains("[ads] interstitial 1", Printed());
    }

    [Fact]
    public void LockedLevelOnlyShowsItsDialog()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 2);
        Program.Start();
        // With 2 unlocked, level 3 opens only the locked dialog; after OK, level 2 opens bus
        // selection.
        Run("click Menu PlayButtonClicked", "click Menu LevelButtonClicked 3");
        Assert.True(Shown("levelLockedDialog"));
        Assert.False(Shown("busSelectionUI"));
        Run("click Menu OkButtonLevelLockedDialogClicked", "click Menu LevelButtonClicked 2");
        Assert.False(Shown("levelLockedDialog"));
        Assert.True(Shown("busSelectionUI"));
        Assert.Equal(2, MyGameConstants.levelNo);
    }

    [Fact]
    public void ArrowsShowEachBusAndTheCostOfALockedOne()
    {
        // One right arrow from bus 1 shows bus 2, which is locked: its cost dialog replaces the
        // select button, and the left arrow becomes usable.
        Run("click Menu PlayButtonClicked", "click Menu LevelButtonClicked 1", "click Menu RightNavButtonClicked");
        Assert.True(Shown("BusModel2"));
        Assert.False(Shown("BusModel1"));
        Assert.True(Get("leftButton").GetComponent<Image>().enabled);
        Assert.True(Shown("busLockedDialog"));
        Assert.False(Shown("selectButton"));
        Assert.Equal("Use 1,000 XPs to unlock this Bus", Get("costText").GetComponent<Text>().text);
        // Two more reach bus 4, the last, where the right arrow turns off; three left arrows then
        // return to bus 1, which is owned.
        Run("click Menu RightNavButtonClicked", "click Menu RightNavButtonClicked");
        Assert.True(Shown("BusModel4"));
        Assert.False(Get("rightButton").GetComponent<Image>().enabled);
        Assert.Equal("Use 5,000 XPs to unlock this Bus", Get("costText").GetComponent<Text>().text);
        Run("click Menu LeftNavButtonClicked", "click Menu LeftNavButtonClicked", "click Menu LeftNavButtonClicked");
        Assert.True(Shown("BusModel1"));
        Assert.True(Get("rightButton").GetComponent<Image>().enabled);
        Assert.False(Get("leftButton").GetComponent<Image>().enabled);
        Assert.True(Shown("selectButton"));
        Assert.False(Shown("busLockedDialog"));
    }

    [Fact]
    public void BuyingABusSpendsItsCostInXpOrSaysThereIsNotEnough()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.XPs, 1500);
        Program.Start();
        // 1,500 − 1,000 for bus 2 leaves 500, and the bought bus becomes the selected one.
        Run("click Menu PlayButtonClicked", "click Menu LevelButtonClicked 1", "click Menu RightNavButtonClicked", "click Menu BuyButtonClicked");
        Assert.Equal(500, PlayerPrefs.GetInt(MyPlayerPrefs.XPs));
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2"));
        Assert.Equal(2, MyGameConstants.busNo);
        Assert.True(Shown("selectButton"));
        // Bus 3 costs more than the 500 left, so XP and ownership stay unchanged and the
        // not-enough dialog shows.
        Run("click Menu RightNavButtonClicked", "click Menu BuyButtonClicked");
        Assert.True(Shown("notEnoughCashDialog"));
        Assert.Equal(500, PlayerPrefs.GetInt(MyPlayerPrefs.XPs));
        Assert.Equal(0, PlayerPrefs.GetInt("Bus3"));
        Assert.False(Shown("selectButton"));
        Run("click Menu OkNotEnoughCashDialogue");
        Assert.False(Shown("notEnoughCashDialog"));
    }

    [Fact]
    public void RewardedVideoGivesTwoHundredXp()
    {
        // Two videos at 200 XP each give 400, shown at once on the menu.
        Run("click Menu WatchVideoButtonClicked", "click Menu WatchVideoButtonClicked");
        Assert.Equal(400, PlayerPrefs.GetInt(MyPlayerPrefs.XPs));
        Assert.Equal("400", Get("XPText").GetComponent<Text>().text);
        Assert.False(Shown("busSelectionUI"));
    }

    [Fact]
    public void RewardedVideoOpensBusSelectionForALockedLevel()
    {
        // A video-unlocked level skips level selection, costs no XP and is marked with
        // isWatchVideoLevel.
        Run("click Menu PlayButtonClicked", "click Menu WatchVideoToUnlockLevel 5");
        Assert.Equal(5, MyGameConstants.levelNo);
        Assert.True(MyGameConstants.isWatchVideoLevel);
        Assert.True(Shown("busSelectionUI"));
        Assert.False(Shown("levelSelection"));
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.XPs));
    }

    [Fact]
    public void SelectShowsTheLoadingScreenAndTheGameplayFourSecondsLater()
    {
        Run("click Menu PlayButtonClicked", "click Menu LevelButtonClicked 1", "click Menu SelectButtonClicked");
        Assert.True(Shown("loading"));
        // The scene loads between 3.9 and 4.1 s after Select.
        Run("wait 3.9");
        Assert.DoesNotContain("[scene] 2", Printed());
        Run("wait 0.2");
        Assert.Contains("[scene] 2 GamePlay", Printed());
        Assert.True(Shown("Level1"));
    }

    [Fact]
    public void PurchasesAnswerUnpaidAndChangeNothing()
    {
        // With the store answering unpaid, both purchase buttons stay and no bus is unlocked.
        Run("click Menu InAppsButtonClicked removeads", "click Menu InAppsButtonClicked unlockall");
        Assert.Contains("[store] com.elritro.offroad.us.army.coachbusdriving.removeads unpaid", Printed());
        Assert.True(Shown("removeAdsButton") && Shown("unlockAllButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bus2"));
    }

    [Fact]
    public void PaidPurchasesRemoveAdsAndUnlockEveryBus()
    {
        // This is set after the constructor has started the menu, so only the purchases below are
        // paid.
        GSSInAppPurchases.answersPaid = true;
        Run("click Menu InAppsButtonClicked removeads");
        Assert.False(Shown("removeAdsButton"));
        Assert.Contains("[ads] banner hidden", Printed());
        // After remove-ads, leaving level selection and waiting past the five-second banner time
        // show neither ad.
        Run("click Menu PlayButtonClicked", "click Menu BackButtonLevelSelectionClicked", "wait 5");
        string printed = Printed();
        Assert.DoesNotContain("[ads] interstitial", printed);
        Assert.DoesNotContain("[ads] banner shown", printed);
        Run("click Menu InAppsButtonClicked unlockall");
        Assert.False(Shown("unlockAllButton"));
        // Unlock-all gives every one of the four buses.
        for (int bus = 1; bus <= 4; bus++)
        {
            Assert.Equal(1, PlayerPrefs.GetInt("Bus" + bus));
        }
    }

    [Fact]
    public void RateUsSettingsAndAboutUsDialogsOpenAndClose()
    {
        // Each tuple names the open command, the close command and the dialog they toggle.
        foreach (var (open, close, dialog) in new[] { ("rateUSButton", "RateUsOff", "RateusDialoge"), ("SettingClicked", "SettingClickedOff", "Setting"), ("AboutUsClicked", "AboutUsOff", "aboutus") })
        {
            Run("click Menu " + open);
            Assert.True(Shown(dialog));
            Run("click Menu " + close);
            Assert.False(Shown(dialog));
        }
        // RateUsButtonClicked, unlike rateUSButton, opens the rating page.
        Run("click Menu RateUsButtonClicked");
        Assert.Contains("[url] https://store.example/rate", Printed());
    }

    [Fact]
    public void AboutUsLinksOpenTheirPages()
    {
        Run("click Menu AboutUsClicked", "click aboutus PrivacyPolicyButtonClicked", "click aboutus moreButtonClicked", "click aboutus youtubeButtonClicked");
        string printed = Printed();
        Assert.Contains("[url] http://studio.example/privacy-policy/", printed);
        Assert.Contains("[url] https://store.example/more", printed);
        Assert.Contains("[url] https://www.youtube.com/user/examplestudio", printed);
    }

    [Fact]
    public void EscapeOnTheMainMenuShowsTheExitAdOnceASecond()
    {
        Run("key Escape", "key Escape");
        // Splitting on the ad line gives 2 parts for one occurrence, so two presses in the same
        // second show the ad once.
        Assert.Equal(2, Printed().Split("[ads] exit ad").Length);
        // A second later, Escape shows it again.
        Run("wait 1", "key Escape");
        Assert.Contains("[ads] exit ad", Printed());
        // On level selection, Escape doesn't show the exit ad.
        Run("wait 1", "click Menu PlayButtonClicked", "key Escape");
        Assert.DoesNotContain("[ads] exit ad", Printed());
    }
}
