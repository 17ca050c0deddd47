namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values are set explicitly, so reordering members leaves each position's number unchanged.
    /// </summary>
    public enum AdPosition
    {
        // The banner aligns at the top edge of the screen horizontally centered.
        Top = 0,

        // The banner aligns at the bottom edge of the screen horizontally centered.
        Bottom = 1,

        // The banner aligns at the top left corner of the screen.
        TopLeft = 2,

        // The banner aligns at the top right corner of the screen.
        TopRight = 3,

        // The banner aligns at the lower left corner of the screen.
        BottomLeft = 4,

        // The banner aligns at the lower right corner of the screen.
        BottomRight = 5,

        // The banner aligns at the horizontal center of the screen.
        Center = 6,
    }
}
