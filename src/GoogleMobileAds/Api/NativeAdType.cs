namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The only member, so its value 0 is also the default.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native custom template ad.
        /// </summary>
        CustomTemplate
    };
}
