namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Class that will be used to service purchases you create.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Process a new in-app purchase.
        /// </summary>
        /// <param name="purchase">The purchase to be processed.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
