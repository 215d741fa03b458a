/*
 * Calls a platform interstitial client accepts to create, load, check whether loaded, show and
 * destroy an interstitial.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        /// <summary>
        /// Takes the purchase listener and the Android key used to verify in-app purchases.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
