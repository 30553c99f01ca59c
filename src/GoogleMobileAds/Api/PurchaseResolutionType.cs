namespace GoogleMobileAds.Api
{
    // Indicates the resolution of an in-app purchase.
    public enum PurchaseResolutionType
    {
        // Indicates that the purchase could not be completed.
        Failure,

        // Indicates that the purchase was completed sucessfully.
        Success,

        // Indicates that the user chose to cancel the purchase flow.
        Cancelled,

        // Indicates that a purchase could not be completed due to an invalid product.
        InvalidProduct
    }
}
