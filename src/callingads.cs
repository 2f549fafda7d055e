/// <summary>
/// Ad requests from the gameplay scripts, read and cleared by menuAds.Update.
/// </summary>
public class callingads
{
    public static bool showpauseAd;
    public static bool showgameOverAd;
    public static bool levelclearAd;
    public static bool hidepausead;
}
