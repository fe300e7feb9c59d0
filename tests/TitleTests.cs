/*
 * Checks the title screen: which difficulty buttons saved keys unlock and which stage each opens,
 * the settings window and saving prefs, the review and other-app links, sharing, the rewards
 * button and its badge, the ads, and the swipe pager. Each test begins with Play.Start on Title,
 * sometimes with saved keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// JOBS.md J1–J9: the title screen.
public class TitleTests
{
    /// <summary>
    /// Each constant is a tap target: the button path, then the handler it calls.
    /// </summary>
    const string Normal = "Canvas/Start(Normal) DifficultySelectScript.ButtonClick";
    const string Dimension = "Canvas/Start(Dimension) DifficultySelectScript.ButtonClick";
    const string Hell = "Canvas/Start(Hell) DifficultySelectScript.ButtonClick";

    [Fact]
    public void J1_NormalModeOpensStage1AfterTheButtonIsEnabled()
    {
        Play.Start("Title");
        // The Normal button refuses taps at first; after 1.2s a tap plays the button sound and
        // opens Stage1 between 1.4s and 1.5s later.
        Assert.Contains("[refused] Canvas/Start(Normal)", Play.Do("tap " + Normal));
        var output = Play.Do("wait 1.2", "tap " + Normal, "wait 1.4");
        Assert.Contains("[sound] ButtonSE", output);
        Assert.DoesNotContain("[scene] Stage1", output);
        Assert.Contains("[scene] Stage1", Play.Do("wait 0.1"));
    }

    [Fact]
    public void J1_FreshPrefsLockDimensionAndHell()
    {
        Play.Start("Title");
        // With no saved keys, both harder buttons refuse taps even after the buttons are enabled.
        var output = Play.Do("wait 1.2", "tap " + Dimension, "tap " + Hell);
        Assert.Contains("[refused] Canvas/Start(Dimension)", output);
        Assert.Contains("[refused] Canvas/Start(Hell)", output);
    }

    [Fact]
    public void J1_KeyNormalUnlocksDimensionOnly()
    {
        // Normal=1 relabels the second button and unlocks it, leading to Stage6; Hell stays
        // refused.
        Play.Start("Title", "Normal=1");
        Play.Do("wait 0.02");
        Assert.Equal("いじげん", Play.Get<Text>("Canvas/Start(Dimension)/Text").text);
        Assert.Contains("[refused] Canvas/Start(Hell)", Play.Do("wait 1.1", "tap " + Hell));
        Assert.Contains("[scene] Stage6", Play.Do("tap " + Dimension, "wait 1.6"));
    }

    [Fact]
    public void J1_KeyDimensionUnlocksHell()
    {
        // dimension=1 relabels and unlocks Hell, which opens Stage11.
        Play.Start("Title", "dimension=1");
        Play.Do("wait 0.02");
        Assert.Equal("じごく", Play.Get<Text>("Canvas/Start(Hell)/Text").text);
        Assert.Contains("[scene] Stage11", Play.Do("wait 1.1", "tap " + Hell, "wait 1.6"));
    }

    [Fact]
    public void J2_SettingsWindowOpensAndCloses()
    {
        Play.Start("Title");
        Play.Do("tap Canvas/Setting Setting.SettingClick");
        Assert.True(Play.Obj("Canvas/SettingWindow").activeSelf);
        Play.Do("tap Canvas/SettingWindow/Back BackButton.backbuttonClick");
        Assert.False(Play.Obj("Canvas/SettingWindow").activeSelf);
    }

    [Fact]
    public void J3_SaveWritesThePrefsThatTheNextRunReads()
    {
        Play.Start("Title");
        // The save button writes the prefs to the file Play.Start uses; Host.Start then restarts
        // Title without rewriting that file, so the label shows the saved key was read back.
        PlayerPrefs.SetInt("Normal", 1);
        Play.Do("tap Canvas/Setting Setting.SettingClick", "tap Canvas/SettingWindow/Save MenuController.reset");
        Assert.Contains("Normal=1", Play.SavedPrefs());
        Host.Start("Title");
        Play.Do("wait 0.02");
        Assert.Equal("いじげん", Play.Get<Text>("Canvas/Start(Dimension)/Text").text);
    }

    [Fact]
    public void J4_ReviewOpensTheStorePage()
    {
        Play.Start("Title");
        var output = Play.Do("tap Canvas/Setting Setting.SettingClick", "tap Canvas/SettingWindow/Review reviewButton.reviewClick");
        Assert.Contains("[url] market://details?id=YOUR_ANDROID_PACKAGE_ID", output);
    }

    [Fact]
    public void J5_OtherAppIconsAreShuffledAndOpenTheirOwnUrl()
    {
        Play.Start("Title");
        Play.Do("wait 0.1");
        // Five icons are filled from sprites Icon0 to Icon6 with no repeats; tapping the third
        // slot opens the store link built from that slot's sprite name.
        var icons = Enumerable.Range(0, 5).Select(n => Play.Get<Image>("Canvas/OtherApps/Icon" + n).sprite.name).ToList();
        Assert.Equal(5, icons.Distinct().Count());
        Assert.All(icons, name => Assert.Matches("^Icon[0-6]$", name));
        Assert.Contains("[url] market://details?id=" + icons[2], Play.Do("tap Canvas/OtherApps IconAppManage.Icon_2"));
    }

    [Fact]
    public void J6_ShareWaitsForTheEndOfTheFrame()
    {
        Play.Start("Title");
        // Share prints nothing when tapped; the single share line appears a frame later, with the
        // page link and the hashtags.
        Assert.DoesNotContain(Play.Do("tap Canvas/Share share.OnPushShare"), l => l.StartsWith("[share]"));
        var shared = Play.Do("wait 0.02").Single(l => l.StartsWith("[share]"));
        Assert.Contains("https://www.gamestudio.example/app.html", shared);
        Assert.EndsWith("#kawanokun #Unity #スマホアプリ", shared);
    }

    [Fact]
    public void J7_RewardsPortalAndBadge()
    {
        Play.Start("Title");
        Play.Do("wait 0.1");
        // The badge stays hidden until an unclaimed count is set, then shows that count, here 2.
        Assert.True(Play.Obj("SessionM").activeSelf);
        Assert.True(Play.Obj("Canvas/Reward/rakuten").activeSelf);
        Assert.False(Play.Get<Image>("Canvas/Reward/Badge").enabled);
        Play.Do("call SessionM SessionM.SetUnclaimedAchievementCount 2", "wait 0.1");
        Assert.True(Play.Get<Image>("Canvas/Reward/Badge").enabled);
        Assert.Equal("2", Play.Get<Text>("Canvas/Reward/Badge/Text").text);
        Assert.Contains("[portal] portal JP", Play.Do("tap Canvas/Reward/rakuten PortalButtonClick.click"));
    }

    [Fact]
    public void J7_RakutenHiddenOutsideJapanese()
    {
        Play.Start("Title");
        // With English set after start, the rewards button refuses taps.
        Application.systemLanguage = SystemLanguage.English;
        Assert.Contains("[refused] Canvas/Reward/rakuten", Play.Do("wait 0.1", "tap Canvas/Reward/rakuten PortalButtonClick.click"));
    }

    [Fact]
    public void J8_BannerCustomAdAndInterstitial()
    {
        Play.Start("Title");
        // A banner and a custom-size ad show on the first frame.
        var output = Play.Do("wait 0.02");
        Assert.Contains("[ad] banner 0 shown", output);
        Assert.Contains(output, l => l.StartsWith("[ad] custom-size ad"));
        // With an interstitial available, showing it prints only the ad line and a close warning.
        output = Play.Do("call AdfurikunPlay AdfurikunPlay.ShowAdfurikunIntersAd 0");
        Assert.Equal(new[] { "[ad] interstitial 0", "[warning] AdfurikunIntersAdClose " }, output);
    }

    [Fact]
    public void J8_NoInterstitialGoesToStage1()
    {
        Play.Start("Title");
        // With no interstitial available, the same call goes straight to Stage1.
        AdfurikunUtility.HasIntersAd = false;
        Assert.Contains("[scene] Stage1", Play.Do("call AdfurikunPlay AdfurikunPlay.ShowAdfurikunIntersAd 0"));
    }

    [Fact]
    public void J8_NoAdfurikunUtilityDoesNothing()
    {
        Play.Start("Title");
        // Once the utility object is destroyed, neither the frame nor the call prints any
        // bracketed line.
        Object.Destroy(Play.Obj("AdfurikunUtility"), 0);
        Assert.DoesNotContain(Play.Do("wait 0.02", "call AdfurikunPlay AdfurikunPlay.ShowAdfurikunIntersAd 0"), l => l.StartsWith("["));
    }

    [Fact]
    public void J9_SwipePagerStepsWithinOnePage()
    {
        Play.Start("Title");
        // A left swipe presses at x=500 and releases at x=300, and a right swipe does the reverse.
        // The pager moves to x=-1 and a second left swipe leaves it there, so it steps one page at
        // most.
        string[] left = { "mouse down 500 100", "wait 0.02", "mouse up 300 100", "wait 0.02" };
        string[] right = { "mouse down 300 100", "wait 0.02", "mouse up 500 100", "wait 0.02" };
        Play.Do(left);
        Assert.Equal(-1, Play.Obj("Canvas/Pages").transform.position.x);
        Play.Do(left);
        Assert.Equal(-1, Play.Obj("Canvas/Pages").transform.position.x);
        Play.Do(right);
        Assert.Equal(0, Play.Obj("Canvas/Pages").transform.position.x);
        // Press and release at the same point leave the pager where it is.
        Play.Do("mouse down 300 100", "wait 0.02", "mouse up 300 100", "wait 0.02");
        Assert.Equal(0, Play.Obj("Canvas/Pages").transform.position.x);
    }
}
