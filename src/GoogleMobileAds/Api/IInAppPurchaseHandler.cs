using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// App-side purchase callbacks. IsValidPurchase decides per sku whether a purchase may go
    /// ahead.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Specifies what to do when an in-app purchase ends.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Gets a value indicating whether the specified item sku can be purchased.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android LVL public key used to verify a purchase.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
