namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants defining ad positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the ad at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Positions the ad at the bottom of the screen.
        /// </summary>
        Bottom = 1,
		
		/// <summary>
		/// Explicit values keep each position's number fixed even if entries are reordered.
		/// </summary>
		TopLeft = 2,

        TopRight = 3,

        BottomLeft = 4,
        BottomRight = 5,

        Center = 6
    };
}
