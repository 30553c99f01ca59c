namespace GoogleMobileAds.Api
{
    public enum Gender
	{   // Indicates that the user's gender is unknown.
		/// <summary>
		/// Declared first, so it is 0 and the value of an unset Gender.
		/// </summary>
		Unknown,

		// Indicates that the user is male.
		Male,

		// Indicates that the user is female.
		Female
	}
}
