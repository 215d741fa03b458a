namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents positions on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banner placements, fixed when CreateBannerView is called.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
