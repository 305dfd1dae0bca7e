namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Class represents an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product id from the purchase.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }

        /// <summary>
        /// Closes and finalizes an in-app purchase.
        /// </summary>
        void FinishPurchase();
    }
}
