/*
 * Singleton that initializes Unity Ads where supported and, on every third ShowAds call, shows a
 * GoogleAdMobManager interstitial unless the "Ads" preference is nonzero.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdShow : MonoBehaviour 
{
    public static AdShow instance;
	private int timeShowAd = 3;

	public AdShow ()
	{
	}

	public static AdShow GetInstance ()
	{
		return instance;
	}

	void Awake ()
	{
		instance = this;

        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
	}

	public void ShowAds ()
	{
		// Counts down from 3: calls one and two only decrement, and the third reaches 0 and resets
		// to 3.
		timeShowAd--;
        if (timeShowAd <= 0 && PlayerPrefs.GetInt("Ads", 0) == 0)
        {
			timeShowAd = 3;
			GoogleAdMobManager.GetInstance().ShowInterstitialAd();
		}
	}
}
