using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        AdsManager.calls.Clear();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PauseFlagBringsItsAdsOnceAndClears(bool editor)
    {
        Application.isEditor = editor;
        var ads = new menuAds();
        callingads.showpauseAd = true;
        ads.SendMessage("Update");
        ads.SendMessage("Update");
        Assert.Equal(editor ? new string[0] : new[] { "showBanner()", "showHeyzapUnityApplovin()", "showNativeAds(large)" }, AdsManager.calls);
        Assert.False(callingads.showpauseAd);
    }
}
