namespace AGInterfaces
{
    /// <summary>
    /// Horizontal alignment of a parameter's column: Default (None) leaves it to the value's type
    /// (status centred, text at the start, numbers at the end); the editors offer the others.
    /// </summary>
    public enum HAlignment
    {
        Default = 0,
        None = Default,
        Left = 1,
        Center = 2,
        Right = 3,
        Near = Left,
        Far = Right,
        AGStatusColumnHAlignmentDefault = Default,
        AGStatusColumnHAlignmentLeft = Left,
        AGStatusColumnHAlignmentCenter = Center,
        AGStatusColumnHAlignmentRight = Right,
        typical = Default,
        leftAlign = Left,
        center = Center,
        rightAlign = Right,
        Auto = Default,
        LEFT = Left,
        CENTER = Center,
        RIGHT = Right,
        auto = Default,
        left = Left,
        right = Right
    }
}
