using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // An provider that gives cross platform access to custom native templates.
    public interface ICustomNativeTemplateClient
    {
        // Gets the template id of the custom native.
        string GetTemplateId();

        // Returns an image given by key.
        byte[] GetImageByteArray(string key);

        // Gets the names for the available assets of a particular custom native ad.
        List<string> GetAvailableAssetNames();

        // Gets the text for a particular asset of a custom native.
        string GetText(string key);

        // Used for programatically clicking on custom native ad's clickable
        // regions.
        void PerformClick(string assetName);

        // Records custom native ad impressions for handling them manually.
        void RecordImpression();
    }
}
