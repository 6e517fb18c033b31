namespace GoogleMobileAds.Api
{
  // Interface for asynchronous result of an in-app purchase.
  public interface IInAppPurchaseResult
  {
    // Gets the product ID of the in-app purchase.
    string ProductId { get; }

    // The developer must call this method after verifying and giving
    // entitlement to the user.
    void FinishPurchase();
  }
}
