/// <summary>
/// Hidden is the first member, so a default value is Hidden.
/// </summary>
internal enum DisplayMode
{
    Hidden,
    Compact,
    Expanded
}

internal enum ToggleState
{
    Off,
    On,
    /// <summary>Photo loader of the server tab: the photo files the servers list.</summary>
    Any = Off,
    /// <summary>Photo loader of the device tab: a photo request per device (the camera is chosen).</summary>
    All = On,
    PhotoListSelector = All
}

/// <summary>
/// Order runs from low to high, so numeric comparison follows priority.
/// </summary>
internal enum Priority
{
    Low,
    Normal,
    High
}

/// <summary>
/// Unknown is zero, so an unset value reads as Unknown, not as a side.
/// </summary>
internal enum PanelKind
{
    Unknown,
    Left,
    Right,
    Top,
    Bottom
}
