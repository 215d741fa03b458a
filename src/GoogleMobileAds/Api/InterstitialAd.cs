/*
 * Wraps a platform interstitial client. The constructor gets the client from
 * GoogleMobileAdsClientFactory, with this ad as its listener, and creates the ad for the unit id.
 * LoadAd, IsLoaded, Show and Destroy pass straight to that client. The client reports back through
 * the IAdListener methods, and each of them raises the public event of the same name.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd : IAdListener
    {
        private IGoogleMobileAdsInterstitialClient client;

        public InterstitialAd(string adUnitId)
        {
            // The client keeps this object as its listener, which is the only path by which its
            // reports reach the public events.
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        public void Destroy()
        {
            client.DestroyInterstitial();
        }

        void IAdListener.FireAdLoaded()
        {
            // With no subscribers the null-conditional skips the call, so an event nobody handles
            // is dropped.
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
        }

        void IAdListener.FireAdOpened()
        {
            AdOpened?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosing()
        {
            AdClosing?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosed()
        {
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdLeftApplication()
        {
            AdLeftApplication?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
