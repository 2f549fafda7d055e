/*
 * Runs each scene through Host the way the console program does. A test builds a Host, loads a
 * scene and feeds it the same wait, key, tap, send and flag commands. It then checks the ad calls
 * AdsManager recorded, the console output, PlayerPrefs and the saved prefs file. All of these,
 * together with Time, Application and the callingads flags, are static and shared, which is why
 * parallel runs are disabled and why tests first set the prefs, flags and fields they depend on.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job driven through the host in example/, as the engine joins the scripts.
public class JobTests
{
    /// <summary>
    /// Collects every console line of the test, so stub output such as "sound:", "url:" and
    /// "share:" can be searched for; a test clears its builder to look at one step alone.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // xUnit makes a new instance for each test, so each test points the process-wide console
        // at its own writer.
        Console.SetOut(output);
        AdsManager.calls.Clear();
    }

    /// <summary>
    /// Loads before clearing the calls, so assertions see only what the test's own commands cause,
    /// not the scene's Awake and Start; Time.time is never reset and keeps counting on from earlier
    /// tests.
    /// </summary>
    static Host Scene(string name, bool editor = false)
    {
        var host = new Host(editor);
        host.Load(name);
        AdsManager.calls.Clear();
        return host;
    }

    /// <summary>
    /// Reads the file PlayerPrefs.Save writes; it keeps keys from earlier tests and runs, so
    /// callers look for single key=value lines with Contains.
    /// </summary>
    static string Saved() => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));

    [Fact]
    public void SplashHidesBannerThenShowsInterstitialAndLoadsTheMenu()
    {
        var host = new Host(false);
        host.Load("splash");
        Assert.Contains("hideBanner()", AdsManager.calls);
        var bar = host.scene.OfType<splashScreen>().Single().loadingBarFG;
        // "wait 4.9" rounds 4.9 × 30 to 147 frames of 1/30 s; with "wait 0.2" adding 6 more, the
        // interstitial is expected between about 4.9 s and 5.1 s after loading.
        host.Run("wait 4.9");
        Assert.DoesNotContain("ShowInterstitail()", AdsManager.calls);
        host.Run("wait 0.2");
        Assert.Contains("ShowInterstitail()", AdsManager.calls);
        // 42 more frames reach about 6.5 s after loading, where the bar is expected to be near
        // half full.
        host.Run("wait 1.4");
        // Each boundary may fall a frame late, as game time is a float.
        Assert.InRange(bar.fillAmount, 0.4f, 0.6f);
        Assert.Equal("splash", host.sceneName);
        // 21 frames more, at about 7.2 s after loading, the menu scene is expected to have
        // replaced the splash.
        host.Run("wait 0.7");
        Assert.Equal("arabian city", host.sceneName);
    }

    [Fact]
    public void AdSetUpRestoresTimeAndInitialisesEveryNetworkOncePerSession()
    {
        // The static flag and the time scale are set first so the result does not depend on
        // earlier tests; the load is expected to put timeScale back to 1 and run the whole set-up
        // below.
        adInitialize.initializeOnce = true;
        Time.timeScale = 0;
        var host = new Host(false);
        host.Load("splash");
        Assert.Equal(1, Time.timeScale);
        // Each entry is the stub's name(arguments) form; "right" comes from BannerAtLeft being
        // false.
        Assert.Equal(new[]
        {
            "hideBanner()", "initAdmobBanner(, right)", "initAdmobInterstitial()", "InitUnityadd()", "InitHeyzap()",
            "InitAppLovin(YOUR_APPLOVIN_SDK_KEY)", "LoadAppLovin()", "initSmallNativeAd(, 280, 80, Top)",
            "initMediumNativeAd(, 280, 132, Top)", "initLargeNativeAd(, 280, 250, Top)", "LoadApLovinRewardedVideo()",
        }, AdsManager.calls);
        AdsManager.calls.Clear();
        // A second load in the same session is expected to show the banner only, not to run the
        // set-up again.
        host.Load("arabian city");
        Assert.Equal(new[] { "showBanner()" }, AdsManager.calls);
    }

    [Theory]
    [InlineData("requestAdmobRewarded", "RequestRewardBasedVideo(rewarded-id)")]
    [InlineData("showAdmobRewarded", "ShowRewardBasedVideo()")]
    [InlineData("showSmallNativeAd", "showNativeAds(small)")]
    [InlineData("showmediumNativeAd", "showNativeAds(medium)")]
    [InlineData("showlargeNativeAd", "showNativeAds(large)")]
    [InlineData("showAdmobBanner", "showBanner()")]
    [InlineData("hideSmallNativeAd", "hideSmallNativeAd()")]
    [InlineData("hideMediumNativeAd", "hideMediumNativeAd()")]
    [InlineData("hideLargeNativeAd", "hideLargeNativeAd()")]
    [InlineData("hideAdmobBanner", "hideBanner()")]
    [InlineData("showAdmobInterstitial", "ShowInterstitail()")]
    [InlineData("showUnityAD", "ShowUnityADS()")]
    [InlineData("showApplovin", "ShowAppLovin()")]
    [InlineData("loadApplovin", "LoadAppLovin()")]
    [InlineData("showRewardedApplovin", "ShowApLovinRewardedVideo()")]
    [InlineData("showHeyzap", "heyzapShow()")]
    [InlineData("showTestSuite", "showTestSuite()")]
    [InlineData("adcolonyShow", null)]
    public void EachAdButtonAsksForItsOwnAd(string button, string call)
    {
        var host = Scene("arabian city");
        // The private field is set by reflection so the rewarded request carries a visible id.
        typeof(adInitialize).GetField("admobRewardedVideo", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(host.scene.OfType<adInitialize>().Single(), "rewarded-id");
        // send reaches every script with a public method of that name, and Run then plays one
        // frame, so the equality also checks that this frame adds no ad call; a null call means
        // the button asks for nothing.
        host.Run("send " + button);
        Assert.Equal(call == null ? new string[0] : new[] { call }, AdsManager.calls);
    }

    [Theory]
    [InlineData("False", "", false)]
    [InlineData("other", "False", true)]
    public void MenuStartKeepsFalseTurnsAnythingElseOnAndKeepsTheScreenAwake(string music, string sound, bool editor)
    {
        PlayerPrefs.SetString("MusicOn", music);
        PlayerPrefs.SetString("SoundOn", sound);
        // Cleared first, so a value of -1 (SleepTimeout.NeverSleep) can only come from this load.
        Screen.sleepTimeout = 0;
        // The Scene helper is not used here, so the calls of the load itself are checked, with the
        // list cleared by the constructor.
        new Host(editor).Load("arabian city");
        foreach (var (key, was) in new[] { ("MusicOn", music), ("SoundOn", sound) })
        {
            // For example, "" and "other" are both expected to become "True", while "False" stays.
            var expected = was == "False" ? "False" : "True";
            Assert.Equal(expected, PlayerPrefs.GetString(key));
            Assert.Contains($"{key}={expected}", Saved());
        }
        Assert.Equal(-1, Screen.sleepTimeout);
        // The banner is expected only outside the editor.
        Assert.Equal(!editor, AdsManager.calls.Contains("showBanner()"));
    }

    [Theory]
    [InlineData("True")]
    [InlineData("False")]
    public void PlayAndMusicOnClickOnlyWithSoundOnAndPlayLoadsLevelOne(string sound)
    {
        PlayerPrefs.SetString("SoundOn", sound);
        PlayerPrefs.SetString("MusicOn", "False");
        var host = Scene("arabian city");
        // (130, 590) is the music button, as the next test shows; its click sound, printed as
        // "sound:" by AudioSource, is expected only when SoundOn is "True".
        host.Run("tap 130 590");
        Assert.Equal(sound == "True", output.ToString().Contains("sound:"));
        output.GetStringBuilder().Clear();
        // (620, 500) is Play. LoadLevel starts its operation one second in the past, so it is done
        // at once and the host loads level "1" at the end of this same frame.
        host.Run("tap 620 500");
        Assert.Equal(sound == "True", output.ToString().Contains("sound:"));
        Assert.Equal("1", host.sceneName);
        // Neither the taps nor loading level 1 is expected to ask for any ad except hiding the
        // banner.
        Assert.Equal(new[] { "hideBanner()" }, AdsManager.calls);
    }

    [Theory]
    [InlineData("MusicOn", 590)]
    [InlineData("SoundOn", 430)]
    public void MusicAndSoundButtonsFlipTheirSettingAndSaveIt(string key, int y)
    {
        PlayerPrefs.SetString("MusicOn", "True");
        PlayerPrefs.SetString("SoundOn", "True");
        var host = Scene("arabian city");
        host.Run($"tap 130 {y}");
        Assert.Equal("False", PlayerPrefs.GetString(key));
        Assert.Contains(key + "=False", Saved());
        host.Run($"tap 130 {y}");
        // Right after music is turned back on, the volume is still expected to be 0; it is
        // expected back at 1 within the three frames of "wait 0.1".
        Assert.Equal(key == "MusicOn" ? 0 : 1, AudioListener.volume);
        Assert.Equal("True", PlayerPrefs.GetString(key));
        Assert.Contains(key + "=True", Saved());
        host.Run("wait 0.1");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MoreAppsOpensTheDevelopersPageAndShareHandsOnTheLink()
    {
        var host = Scene("arabian city");
        // Taps are GUI points from the top left of the 1280 by 720 screen; the links show only in
        // the stubs' printed output.
        host.Run("tap 130 120");
        host.Run("tap 130 270");
        Assert.Contains("url: https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
        Assert.Contains("share: Urban Counter Attack https://play.google.com/store/apps/details?id=com.ixritro.urban.counter.attack", output.ToString());
    }

    [Fact]
    public void EscapeOpensTheQuitDialogWithItsAdsEscapeOrNoClosesItYesQuits()
    {
        var host = Scene("arabian city");
        var panel = host.scene.OfType<MainMenuScript>().Single().quitPanel;
        foreach (var close in new[] { "key Escape", "send noquitftn" })
        {
            // Input.pressed lasts one frame, because Time.Step clears it, so each "key Escape" is
            // a fresh press.
            host.Run("key Escape");
            Assert.True(panel.activeSelf);
            Assert.Equal(new[] { "showUnityApplovin()", "showNativeAds(large)" }, AdsManager.calls);
            AdsManager.calls.Clear();
            // Either a second Escape or the no button is expected to hide the panel and the large
            // native ad.
            host.Run(close);
            Assert.False(panel.activeSelf);
            Assert.Equal(new[] { "hideLargeNativeAd()" }, AdsManager.calls);
            AdsManager.calls.Clear();
        }
        // yesquitftn is expected to quit, so Run returns false.
        Assert.False(host.Run("send yesquitftn"));
    }

    [Theory]
    [InlineData("showpauseAd", "showHeyzapUnityApplovin()")]
    [InlineData("showgameOverAd", "showUnityApplovinHeyzap()")]
    [InlineData("levelclearAd", "showUnityHeyzapApplovin()")]
    public void EachInGameFlagBringsItsAdsOnce(string flag, string interstitial)
    {
        var host = Scene("1");
        host.Run("flag " + flag);
        // The flag command plays one frame and "wait 0.1" three more; the ads are expected only
        // once over all four frames, so the flag must not fire again.
        host.Run("wait 0.1");
        Assert.Equal(new[] { "showBanner()", interstitial, "showNativeAds(large)" }, AdsManager.calls);
    }

    [Fact]
    public void HidePauseWinsOverAShowFlagOfTheSameFrameAndTheButtonsShowAndHide()
    {
        var host = Scene("1");
        // Set directly, so both flags are seen in the same frame of the wait below; the show calls
        // are expected first and the hide calls after, leaving the banner and the native ad
        // hidden.
        callingads.showpauseAd = callingads.hidepausead = true;
        host.Run("wait 0.1");
        // Each send plays one frame: showbanner is expected to show the banner only, and
        // hidebanner to hide the banner and the large native ad.
        host.Run("send showbanner");
        host.Run("send hidebanner");
        Assert.Equal(new[]
        {
            "showBanner()", "showHeyzapUnityApplovin()", "showNativeAds(large)", "hideBanner()", "hideLargeNativeAd()",
            "showBanner()", "hideBanner()", "hideLargeNativeAd()",
        }, AdsManager.calls);
    }

    [Fact]
    public void InTheEditorTheFlagsClearAndTheButtonsPassWithNoAd()
    {
        var host = Scene("1", editor: true);
        // All four flags are set at once; in the editor, two frames are expected to clear them all
        // with no ad call.
        callingads.showpauseAd = callingads.showgameOverAd = callingads.levelclearAd = callingads.hidepausead = true;
        host.Run("send showbanner");
        host.Run("send hidebanner");
        Assert.Empty(AdsManager.calls);
        Assert.False(callingads.showpauseAd || callingads.showgameOverAd || callingads.levelclearAd || callingads.hidepausead);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RewardedVideoAsksForTheAdOnAPhoneAndRewardsAtOnceInTheEditor(bool editor)
    {
        PlayerPrefs.SetString("GetReward", "");
        // The third word, "coins", is handed to the method's parameter, since Call passes a value
        // only to methods that take one.
        Scene("1", editor).Run("send rewardedVideoFtn coins");
        Assert.Equal(editor ? new string[0] : new[] { "showRewardedUnityApplovin()" }, AdsManager.calls);
        // GetReward is reset first because prefs persist between tests; only the editor is
        // expected to grant the reward at once and save it.
        Assert.Equal(editor ? "true" : "", PlayerPrefs.GetString("GetReward"));
        if (editor)
        {
            Assert.Contains("GetReward=true", Saved());
        }
    }
}
