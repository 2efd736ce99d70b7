namespace AGInterfaces
{
    /// <summary>
    /// Where an image is placed relative to its point.
    /// </summary>
    public enum Alignment2D
    {
        AUTO,
        TOP,
        BOTTOM,
        LEFT,
        RIGHT,
        TOP_LEFT,
        TOP_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_RIGHT,
        Default,
        TopLeft,
        TopRight,
        TopCenter,
        MiddleLeft,
        MiddleRight,
        MiddleCenter,
        BottomLeft,
        BottomRight
    }
}
