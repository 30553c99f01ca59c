namespace GoogleMobileAds.Api
{
    // Depending of the plugin implementation, finishing a purchase is either manual or automatic.
    public interface IInAppPurchaseResult
    {   // Gets the product identifier of the in-app purchase.
        /// <summary>
        /// Read-only here; the implementing plugin supplies the identifier.
        /// </summary>
        string ProductId { get; }

        // Needed by some plugins to finish a purchase. If default behavior is desired,
        // finishing the purchase may not be necessary depending on the plugin implementation.
        void FinishPurchase();
    }
}
