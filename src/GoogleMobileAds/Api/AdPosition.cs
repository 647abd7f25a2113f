namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Members take implicit values 0 to 6 in declaration order. Inserting or reordering members
    /// changes the value of every member after that point.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions a banner at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions a banner at the bottom of the screen. This is the default position value.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions a banner in the top-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions a banner in the top-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions a banner in the bottom-left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions a banner in the bottom-right corner of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Positions a banner at the center of the screen.
        /// </summary>
        Center
    }
}
