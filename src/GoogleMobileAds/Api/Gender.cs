namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants defining the user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicates that the gender is not known.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicates that the gender is male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Indicates that the gender is female.
        /// </summary>
        Female = 2,
    };
}
