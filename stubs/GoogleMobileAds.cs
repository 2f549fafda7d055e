// Stand-in for the Google Mobile Ads plug-in: only the ad positions adInitialize's fields take.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }
}
