using GoogleMobileAds.Common;

#if UNITY_EDITOR
#elif UNITY_ANDROID
using GoogleMobileAds.Android;
#elif UNITY_IOS
using GoogleMobileAds.iOS;
#endif

namespace GoogleMobileAds {
  // This class provides platform specific clients for the Google Mobile Ads Unity
  // plugin.
  internal class GoogleMobileAdsClientFactory {
    internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(
        IAdListener listener) {
#if UNITY_EDITOR
      return new GoogleMobileAds.Api.MockBannerClient(listener);
#elif UNITY_ANDROID
      return new AndroidBannerClient(listener);
#elif UNITY_IOS
      return new IosBannerClient(listener);
#else
      return new GoogleMobileAds.Api.MockBannerClient(listener);
#endif
    }

    internal static IGoogleMobileAdsInterstitialClient
        GetGoogleMobileAdsInterstitialClient(IAdListener listener) {
#if UNITY_EDITOR
      return new GoogleMobileAds.Api.MockInterstitialClient(listener);
#elif UNITY_ANDROID
      return new AndroidInterstitialClient(listener);
#elif UNITY_IOS
      return new IosInterstitialClient(listener);
#else
      return new GoogleMobileAds.Api.MockInterstitialClient(listener);
#endif
    }
  }
}
