/*
 * Calls a platform banner client accepts to create, load, show, hide and destroy one banner view.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
