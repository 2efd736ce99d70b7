using System;

/// <summary>
/// A pair of instants holding the given values unchanged; Start is not checked to be before End.
/// </summary>
internal sealed class TimeRange
{
    /// <summary>
    /// The start of the range.
    /// </summary>
    internal readonly DateTime Start;

    /// <summary>
    /// The end of the range.
    /// </summary>
    internal readonly DateTime End;

    internal TimeRange(DateTime start, DateTime end)
    {
        this.Start = start;
        this.End = end;
    }
}
