/*
 * Callbacks a client calls to report ad loading, load failure, opening, closing and leaving the
 * app.
 */
namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
