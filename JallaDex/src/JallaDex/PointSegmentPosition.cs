namespace JallaDex
{
    /// <summary>Where a point lies against a directed segment (Mathematics.ClassifyPoint).</summary>
    internal enum PointSegmentPosition
    {
        Left,
        Right,
        Beyond,
        Behind,
        Between,
        Origin,
        Destination
    }
}
