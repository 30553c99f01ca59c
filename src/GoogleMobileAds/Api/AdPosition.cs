namespace GoogleMobileAds.Api
{
    // Represents a desired positioning of a banner ad.
    public enum AdPosition
    {   // Indicates that the banner will be positioned at the top of the screen.
        /// <summary>
        /// There are no explicit values, so members count from 0 in order, Top 0 through
        /// BottomRight 5. Inserting one shifts every later value that is stored or passed as an
        /// int.
        /// </summary>
        Top,

        // Indicates that the banner will be positioned at the bottom of the screen.
        Bottom,

        // Indicates that the banner will be positioned at the top-left corner of the screen.
        TopLeft,

        // Indicates that the banner will be positioned at the top-right corner of the screen.
        TopRight,

        // Indicates that the banner will be positioned at the bottom-left corner of the
        // screen.
        BottomLeft,

        // Indicates that the banner will be positioned at the bottom-right corner of the
        // screen.
        BottomRight
    }
}
