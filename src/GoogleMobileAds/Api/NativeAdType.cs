namespace GoogleMobileAds.Api {
    /// <summary>
    /// Native express ad types.
    /// </summary>
    public enum NativeAdType {
        /// <summary>
        /// Custom native template ad.
        /// </summary>
        CustomTemplate
    }
}
