using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Interstitial advert: requested at game over, shown for the continue video.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public string adUnitId;
    private InterstitialAd interstitial;
    public static GoogleMobileAdsDemoScript instancia;

    void Start()
    {
        instancia = this;
    }

    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
