// Stand-in for the ad network plug-in: no ad is fetched or shown; the banner keeps whether it is
// on screen and the interstitials are counted. Each call prints one line.
using UnityEngine;

public class GoogleAdMobManager
{
    static GoogleAdMobManager instance;

    public GoogleMobileAdBanner banner1 = new GoogleMobileAdBanner();

    /// <summary>How many interstitials were asked for.</summary>
    public int InterstitialsShown { get; private set; }

    public static GoogleAdMobManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GoogleAdMobManager();
        }
        return instance;
    }

    public void ShowInterstitialAd()
    {
        InterstitialsShown++;
        Debug.Log("[admob] interstitial shown");
    }
}

public class GoogleMobileAdBanner
{
    public bool IsOnScreen { get; private set; }

    public void Show()
    {
        IsOnScreen = true;
        Debug.Log("[admob] banner shown");
    }

    public void Hide()
    {
        IsOnScreen = false;
        Debug.Log("[admob] banner hidden");
    }
}
