// Stand-in for the ad layer over AdMob, Unity Ads, Heyzap and AppLovin: no ad is shown and a
// rewarded video grants nothing. Each call prints one line and is kept in calls.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GoogleMobileAds.Api;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public static bool BannerAtLeft;
    public static readonly List<string> calls = new List<string>();

    static void Log(string arguments = "", [CallerMemberName] string name = "")
    {
        calls.Add($"{name}({arguments})");
        Console.WriteLine($"ads: {name}({arguments})");
    }

    public void initAdmobBanner(string id) => Log($"{id}, {(BannerAtLeft ? "left" : "right")}");
    public void initAdmobInterstitial(string id) => Log(id);
    public void InitUnityadd(string id) => Log(id);
    public void InitHeyzap(string id) => Log(id);
    public void InitAppLovin(string sdkKey) => Log(sdkKey);
    public void LoadAppLovin() => Log();
    public void initSmallNativeAd(string id, int width, int height, AdPosition position) => Log($"{id}, {width}, {height}, {position}");
    public void initMediumNativeAd(string id, int width, int height, AdPosition position) => Log($"{id}, {width}, {height}, {position}");
    public void initLargeNativeAd(string id, int width, int height, AdPosition position) => Log($"{id}, {width}, {height}, {position}");
    public void LoadApLovinRewardedVideo() => Log();
    public void RequestRewardBasedVideo(string id) => Log(id);
    public void ShowRewardBasedVideo() => Log();
    public void showNativeAds(string size) => Log(size);
    public void showBanner() => Log();
    public void hideBanner() => Log();
    public void hideSmallNativeAd() => Log();
    public void hideMediumNativeAd() => Log();
    public void hideLargeNativeAd() => Log();
    public void ShowInterstitail() => Log();
    public void ShowUnityADS() => Log();
    public void ShowAppLovin() => Log();
    public void ShowApLovinRewardedVideo() => Log();
    public void heyzapShow() => Log();
    public void showTestSuite() => Log();
    public void showUnityApplovin() => Log();
    public void showHeyzapUnityApplovin() => Log();
    public void showUnityApplovinHeyzap() => Log();
    public void showUnityHeyzapApplovin() => Log();
    public void showRewardedUnityApplovin() => Log();
}
