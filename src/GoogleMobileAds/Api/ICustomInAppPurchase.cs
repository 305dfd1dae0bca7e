namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Class represents a Purchase to be consumed.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product id from the purchase.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }

        /// <summary>
        /// Records what the resolution to the purchase was.
        /// Follow the rules to know what to do after resolution.
        /// -Failure: A retryable error state, e.g. network issues.
        /// denote a state that you cannot Finish, but you
        /// should signal to the user that any pending items
        /// you had may be unlocked later on.
        /// -Success: You are free to Finish the purchase. Payment
        /// rails will be completely resolved.
        /// -Cancelled: The request was cancelled in the UI. So follow
        /// the same rules as Failure.
        /// -InvalidProduct: This product id is invalid. This Purchase
        /// will never be successfully serviced. You are free to erase
        /// the purchase engine from the device.
        /// </summary>
        /// <param name="resolution">The resolution to the purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
