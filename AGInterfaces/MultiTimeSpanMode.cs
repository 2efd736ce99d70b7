namespace AGInterfaces
{
    /// <summary>
    /// How the time spans of several players are lined up.
    /// </summary>
    public enum MultiTimeSpanMode
    {
        originalTimeSpans,
        sameInterval,
        sameDateTime,
        sameTime,
        SameStartDateTime,
        UseMin
    }
}
