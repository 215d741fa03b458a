namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The user gender used in ad requests.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender value means Unknown.
        /// </summary>
        Unknown = 0,
        Male,
        Female
    }
}
