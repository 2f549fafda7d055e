using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// Runs all ad network setup once per app session, then forwards UI button calls to AdsManager.
/// </summary>
public class adInitialize : MonoBehaviour
{
    [SerializeField]
    private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";
    [SerializeField]
    private string BannerId;
    [SerializeField]
    private string InterstitialId;
    [SerializeField]
    private string unityid;
    [SerializeField]
    private string heyzappid;
    [SerializeField]
    private string admobRewardedVideo;
    public string adcolonyZoneID;
    public string adcolonyAppID;
    //native Id
    public string smallNativeID;
    public string mediumNativeID;
    public string largeNativeID;
    //Native Position
    public AdPosition smallNativePosition;
    public AdPosition mediumNativePosition;
    public AdPosition largeNativePosition;
    //Native Size
    public int smallheight = 80;
    public int smallwidth = 280;
    public int mediumheight = 132;
    public int mediumwidth = 280;
    public int largeheight = 250;
    public int largewidth = 280;

    /// <summary>
    /// Static, so it survives scene reloads. It is cleared only after every init call below
    /// returns, so if one throws, the next Awake retries them all.
    /// </summary>
    public static bool initializeOnce = true;

    void Awake()
    {
        // Restores normal time in case a paused scene left timeScale at 0.
        Time.timeScale = 1;
        if (initializeOnce)
        {
            // Set before the banner is initialized below.
            AdsManager.BannerAtLeft = false;

            AdsManager.Instance.initAdmobBanner(BannerId);//First Method For Banner  Initialzation with Ad ID
            AdsManager.Instance.initAdmobInterstitial(InterstitialId);//First Method For Init/Caching of InterstitialAD Initialization/ID

            AdsManager.Instance.InitUnityadd(unityid);//Seconf Method For Initializing UnityADs For First Time
            AdsManager.Instance.InitHeyzap(heyzappid);//Fourth Method for Initializing Heyzap For First Time

            AdsManager.Instance.InitAppLovin(AppLovin_sdk_Key);//Third Method For Applins Banner Initialization
            AdsManager.Instance.LoadAppLovin();//Cache InterstitialAD for Damn Faster Load. 

            AdsManager.Instance.initSmallNativeAd(smallNativeID, smallwidth, smallheight, smallNativePosition);

            AdsManager.Instance.initMediumNativeAd(mediumNativeID, mediumwidth, mediumheight, mediumNativePosition);

            AdsManager.Instance.initLargeNativeAd(largeNativeID, largewidth, largeheight, largeNativePosition);

            AdsManager.Instance.LoadApLovinRewardedVideo();//Cache AplovinRewarded AD

            initializeOnce = false;
        }

    }

    public void adcolonyShow()
    {
    }

    /// <summary>
    /// The rewarded ID is passed only here; showAdmobRewarded takes none.
    /// </summary>
    public void requestAdmobRewarded()
    {
        AdsManager.Instance.RequestRewardBasedVideo(admobRewardedVideo);
    }

    public void showAdmobRewarded()
    {
        AdsManager.Instance.ShowRewardBasedVideo();//For Showing RewardedVideo
    }

    public void showSmallNativeAd()
    {
        // These size keys are the same ones menuAds passes.
        AdsManager.Instance.showNativeAds("small");
    }
    public void showmediumNativeAd()
    {
        AdsManager.Instance.showNativeAds("medium");
    }
    public void showlargeNativeAd()
    {
        AdsManager.Instance.showNativeAds("large");
    }
    public void showAdmobBanner()
    {
        AdsManager.Instance.showBanner();//For Showing Admob Banner
    }

    public void hideSmallNativeAd()
    {
        AdsManager.Instance.hideSmallNativeAd();//For Hiding Small Native Ad
    }
    public void hideMediumNativeAd()
    {
        AdsManager.Instance.hideMediumNativeAd();//For Hiding Medium Native Ad
    }
    public void hideLargeNativeAd()
    {
        AdsManager.Instance.hideLargeNativeAd();//For Hiding Large Native Ad
    }

    public void hideAdmobBanner()
    {
        AdsManager.Instance.hideBanner();//For Hiding Admob Banner
    }
    public void showAdmobInterstitial()
    {
        AdsManager.Instance.ShowInterstitail();//For Showing Admob Interstitial
    }
    public void showUnityAD()
    {
        AdsManager.Instance.ShowUnityADS();//For Showing UnityAD any supportVideo
    }
    public void showApplovin()
    {
        AdsManager.Instance.ShowAppLovin();//For Showing Applovin Cached Interstitial
    }
    public void loadApplovin()
    {
        AdsManager.Instance.LoadAppLovin();//For Caching Applovin Interstitial

    }

    public void showRewardedApplovin()
    {
        AdsManager.Instance.ShowApLovinRewardedVideo();//For Showing RewardedAd Only ,After getting it cached
    }
    public void showHeyzap()
    {
        AdsManager.Instance.heyzapShow();//Will show ad from all Publishers one by one on each press
    }
    public void showTestSuite()
    {
        AdsManager.Instance.showTestSuite();//it will show the list of ads supported on your device.
    }
}
