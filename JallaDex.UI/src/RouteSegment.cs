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
    /// <summary>The vertex's place under the name the snap reads it by.</summary>
    internal IntermediateCoordinates StartPoint => Coordinates;
    internal bool IsLast;
    internal int Key;
}
