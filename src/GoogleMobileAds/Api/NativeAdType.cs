namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants defining the supported native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Indicates an ad loaded using a custom template.
        /// </summary>
        CustomTemplate = 0,
    }
}
