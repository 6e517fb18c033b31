namespace GoogleMobileAds.Api
{
    // Interface for custom in-app purchase Advanced API clients.
    public interface ICustomInAppPurchase
    {
        // Returns the product ID to determine entitlement.
        string ProductId { get; }

        // Records the resolution performed by the developer based on the
        // entitlement.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
