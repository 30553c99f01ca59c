namespace GoogleMobileAds.Api
{
    // Manages custom in-app purchases.
    public interface ICustomInAppPurchaseProcessor
    {
        // Process an in-app purchase.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
