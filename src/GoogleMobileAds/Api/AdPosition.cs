namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdMob supported ad positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values follow declaration order, so Top is 0 and the default.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
