using System;
using System.Collections.Generic;

using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    // The client interface of custom native template ad.
    internal interface ICustomNativeTemplateClient
    {
        // Gets the template Id of this ad.
        string GetTemplateId();

        // Gets the byte array of an image asset given its asset name.
        byte[] GetImageByteArray(string key);

        // Gets a list of all asset names in this ad.
        List<string> GetAvailableAssetNames();

        // Gets a text asset given its asset name.
        string GetText(string key);

        // Performs a click action on this ad given the name of the clickable
        // asset.
        void PerformClick(String assetName);

        // Records a impression of this ad.
        void RecordImpression();
    }
}
