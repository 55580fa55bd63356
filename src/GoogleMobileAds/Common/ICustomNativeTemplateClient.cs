namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Platform client giving access to a custom native template ad.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Image assets come back as raw bytes, looked up by asset name.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
