namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Each purchase reports its product id and takes one PurchaseResolutionType when it is
    /// resolved.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        // Gets the product id of the in-app purchase.
        string ProductId { get; }

        // Records the resolution of this in-app purchase so it will not be invoked again if not resolved.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
