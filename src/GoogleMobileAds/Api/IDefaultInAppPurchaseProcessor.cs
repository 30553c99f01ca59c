namespace GoogleMobileAds.Api
{
    // Manages default in-app purchases.
    public interface IDefaultInAppPurchaseProcessor
    {
        // Completes an in-app purchase.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Determines whether in-app purchases are valid for a given sku.
        bool IsValidPurchase(string sku);

        // Gets the public key (for Android only) for validating the signature of purchases.
        string AndroidPublicKey { get; }
    }
}
