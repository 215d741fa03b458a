// Stand-in for the ad network's banner client, returned by GoogleMobileAdsClientFactory off the
// device: it loads at once and keeps whether it is shown.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    internal class MockBannerClient : IGoogleMobileAdsBannerClient
    {
        private IAdListener listener;

        public MockBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public bool IsShown { get; private set; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            listener.FireAdLoaded();
        }

        public void ShowBannerView()
        {
            IsShown = true;
        }

        public void HideBannerView()
        {
            IsShown = false;
        }

        public void DestroyBannerView()
        {
            IsShown = false;
        }
    }
}
