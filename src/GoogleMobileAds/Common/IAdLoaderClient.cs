using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // This interface definies AdLoader's mediation adapter interface.
    // The interface allows mediation adapter to receive native event from unmanaged SDK,
    // then we can redirect native event to managed SDK.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Results arrive through the two events above, not through a return value.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
