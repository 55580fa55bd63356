namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad formats that can be requested.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only format, and also 0, the default value.
        /// </summary>
        CustomTemplate
    }
}
