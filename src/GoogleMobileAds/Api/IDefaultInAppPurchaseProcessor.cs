namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Processing a completed Google Play in-app purchase.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the Google Play and iOS in-app purchases.
        /// </summary>
        /// <param name="result">In-app purchase result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Checks if a given SKU is tracked by the app.
        /// </summary>
        /// <param name="sku">A product SKU.</param>
        /// <returns>
        /// <c>true</c> if the app is tracking the SKU.
        /// <c>false</c> otherwise.
        /// </returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Public key for Google Play in-app purchase verification.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
