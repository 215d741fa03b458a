/*
 * Callbacks reporting a finished in-app purchase and asking whether a sku can be bought.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
