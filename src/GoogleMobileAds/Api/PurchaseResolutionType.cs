namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants defining the purchase resolution types.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Indicates that the state of the purchase is still pending. This
        /// is usually the result of a network retryable error.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// Indicates that the user successfully made the purchase from their
        /// chosen payment rail.
        /// </summary>
        Success = 1,

        /// <summary>
        /// Indicates that the user cancelled the payment in the UI.
        /// </summary>
        Cancelled = 2,

        /// <summary>
        /// Indicates that the purchase should never been allowed to be
        /// serviced. All backend bookkeeping should be deleted. This
        /// resolution will happen if the product id is for a product
        /// that this will never service.
        /// </summary>
        InvalidProduct = 3
    };
}
