// Stand-in for the Google Mobile Ads Unity plug-in: the types that src/GoogleMobileAds names and the
// interstitial members that GoogleMobileAdsDemoScript calls. No ad network is reached: an
// interstitial that was asked for is ready at once, and showing it only notes and prints it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        /// <summary>How many interstitials have been shown.</summary>
        public static int shown;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("Interstitial loaded: " + adUnitId);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            shown++;
            Console.WriteLine("Interstitial shown: " + adUnitId);
        }
    }
}
