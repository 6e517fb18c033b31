namespace GoogleMobileAds.Api
{
    // Interface for custom in-app purchase processor.
    public interface ICustomInAppPurchaseProcessor
    {

        // The developer should check the purchase data to determine purchase
        // status and call ICustomInAppPurchase.RecordResolution with the
        // determined status.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
