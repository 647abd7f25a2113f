using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This interface definies custom native template ad's mediation adapter interface.
    // The interface allows mediation adapter to retrieve images and strings from unmanaged SDK,
    // and also allows redirect user's tap on asset to managed SDK.
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the templateId associated with this object.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns the Image at key. You can call it repeatly to retrieve desired image.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns all Asset names. This function returns list of NSString contains
        /// all Image and Text's key.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the text value corresponding to the key string passed in.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Performs a programmatic click on the NSString asset. Can only be called
        /// if mClickOverrideEnabled is true.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression and triggers URL open as though an impression had been reported to
        /// the SDK. Presents an overlay in such a way that it conforms to all SDK regulations.
        /// </summary>
        void RecordImpression();
    }
}
