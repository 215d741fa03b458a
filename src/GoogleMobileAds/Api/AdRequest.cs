/*
 * Builds requests that carry no settings; Builder.Build only wraps a new AdRequest.
 */
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest(Builder builder)
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest(this);
            }
        }
    }
}
