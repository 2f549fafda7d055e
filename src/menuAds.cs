/*
 * Shows and hides ads in response to static request flags in callingads, which other code sets and
 * this component consumes each frame; Start hides the banner when the menu opens.
 */
using UnityEngine;

public class menuAds : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        AdsManager.Instance.hideBanner();
    }

    // Update is called once per frame
    void Update()
    {
        // Each flag is reset after handling so the ads fire once per request; the reset happens in
        // the editor too, where the ad calls are skipped.
        if (callingads.showpauseAd)
        {
            if (!Application.isEditor)
            {
                AdsManager.Instance.showBanner();
                AdsManager.Instance.showHeyzapUnityApplovin();
                AdsManager.Instance.showNativeAds("large");
            }
            callingads.showpauseAd = false;
        }

        if (callingads.showgameOverAd)
        {
            if (!Application.isEditor)
            {
                AdsManager.Instance.showBanner();
                AdsManager.Instance.showUnityApplovinHeyzap();
                AdsManager.Instance.showNativeAds("large");
            }
            callingads.showgameOverAd = false;
        }

        if (callingads.levelclearAd)
        {
            if (!Application.isEditor)
            {
                AdsManager.Instance.showBanner();
                AdsManager.Instance.showUnityHeyzapApplovin();
                AdsManager.Instance.showNativeAds("large");
            }
            callingads.levelclearAd = false;
        }
        // Hide requests undo the banner and large native ad shown by the three show branches
        // above.
        if (callingads.hidepausead)
        {
            if (!Application.isEditor)
            {
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLargeNativeAd();
            }
            callingads.hidepausead = false;
        }
    }

    public void showbanner()
    {
        if (!Application.isEditor)
        {
            AdsManager.Instance.showBanner();
        }
    }
    /// <summary>
    /// Hides the large native ad as well, matching the hide flag branch in Update.
    /// </summary>
    public void hidebanner()
    {
        if (!Application.isEditor)
        {
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.hideLargeNativeAd();
        }

    }
}
