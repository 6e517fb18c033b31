namespace GoogleMobileAds.Api
{
    // Interface for default in-app-purchase processor.
    public interface IDefaultInAppPurchaseProcessor
    {
        // Gets the public key for the Android app. This key is used to verify
        // all in-app purchases made for the app.
        string AndroidPublicKey { get; }

        /// <summary>
        /// Receives a completed purchase; FinishPurchase on it is to be called after entitlement is
        /// given.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Takes a product id and returns whether it counts as a valid purchase.
        /// </summary>
        bool IsValidPurchase(string sku);


    }
}
