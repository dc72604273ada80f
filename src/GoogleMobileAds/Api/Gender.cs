namespace GoogleMobileAds.Api
{
    // User's gender.
    public enum Gender
    {
        // Use this when gender is not specified.
        Unknown = 0,

        /// <summary>
        /// The numeric values are fixed explicitly, so adding or reordering members must not change
        /// them.
        /// </summary>
        Male = 1, // Use this when specifying that the user is male.

        Female = 2 // Use this when specifying that the user is a female.
    }
}
