using System.Collections.Generic;
using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Reads assets of a loaded custom-template ad by key. Valid keys come from
    /// GetAvailableAssetNames, and images are returned as raw bytes.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template needed to render the native ad.
        string GetTemplateId();

        // Returns image asset byte[] representation.
        byte[] GetImageByteArray(string key);

        // Returns the list of available asset names for rendered native ad.
        List<string> GetAvailableAssetNames();

        // Returns the text asset for the given key.
        string GetText(string key);

        // Perform a click on an asset.
        void PerformClick(string assetName);

        // Given a valid ad is shown, records impression as attributed and reportable.
        void RecordImpression();
    }
}
