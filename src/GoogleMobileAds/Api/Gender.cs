namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender constants.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is zero, so an unassigned Gender defaults to it.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
