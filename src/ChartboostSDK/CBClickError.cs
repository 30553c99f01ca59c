namespace ChartboostSDK
{
    /// <summary>
    /// Implicit values 0 to 3 in order, so UriInvalid is also the default value.
    /// </summary>
    public enum CBClickError
    {
        /// The URI is invalid.
        UriInvalid,

        /// The URI could not be understood.
        UriUnrecognized,

        /// The age gate failed.
        AgeGateFailure,

        /// There was an internal error while opening the URI.
        Internal
    }
}
