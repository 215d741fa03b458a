// Stand-in for the ad network's interstitial client, returned by GoogleMobileAdsClientFactory off
// the device: the ad loads at once and showing it prints one line.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    internal class MockInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private IAdListener listener;
        private string adUnitId;
        private bool loaded;

        public MockInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Console.WriteLine("Interstitial ad " + adUnitId + " shown");
            listener.FireAdOpened();
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }

        // The stand-in sells nothing, so no purchase is ever reported.
        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey)
        {
        }
    }
}
