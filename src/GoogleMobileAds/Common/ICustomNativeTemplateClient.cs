using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Interface representing a GoogleMobileAds-advertising custom native ad handler.
    internal interface ICustomNativeTemplateClient
    {
        // Gets the template Id associated with this ad.
        string GetTemplateId();

        // Gets the bytes of an image asset.
        byte[] GetImageByteArray(string key);

        // Gets a list of available asset names in this ad.
        List<string> GetAvailableAssetNames();

        // Gets an asset.
        string GetText(string key);

        // Performs the click action associated with this ad.
        void PerformClick(string assetName);

        // Records that an impression has occurred with the underlying network.
        void RecordImpression();
    }
}
