namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad Position
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are explicit, so each position keeps its number even if entries are reordered.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }

    /// <summary>
    /// Gender
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    /// <summary>
    /// Native ad types.
    /// </summary>
    public enum NativeAdType
    {
      CustomTemplate
    }

    /// <summary>
    /// Purchase resolution status.
    /// </summary>
    public enum PurchaseResolutionType
    {
      /// <summary>
      /// Outcomes a developer records for a custom purchase.
      /// </summary>
      Failure,
      Success,
      Cancelled,
      InvalidProduct
    }
}
