using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Passed to OnInAppPurchaseFinished. Call FinishPurchase once the product has been consumed.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Signals that the developer has consumed the in-app purchase.
        /// </summary>
        void FinishPurchase();
    }
}
