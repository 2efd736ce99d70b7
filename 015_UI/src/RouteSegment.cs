using GeoClasses;

internal class RouteSegment
{
    /// <summary>
    /// Field names differ from arguments: flags becomes Id, pointFound IsLast, direction Key.
    /// </summary>
    internal RouteSegment(int flags, IntermediateCoordinates icc, bool pointFound, int direction)
    {
        Id = flags;
        Coordinates = icc;
        IsLast = pointFound;
        Key = direction;
    }

    // Variables

    internal int Id;
    internal IntermediateCoordinates Coordinates;
    internal bool IsLast;
    internal int Key;
}
