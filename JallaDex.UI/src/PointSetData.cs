/// <summary>
/// Holds point sets as plain mutable data: each set pairs a point array with a size and closed and
/// filled flags, and a collection wraps an array of sets.
/// </summary>
internal class PointSetData
{
    internal System.Drawing.PointF[] Points;
    internal int Size;
    internal bool IsClosed;
    internal bool IsFilled;
    internal PointSetData(System.Drawing.PointF[] points, int size, bool isClosed, bool isFilled)
    {
        Points = points;
        Size = size;
        IsClosed = isClosed;
        IsFilled = isFilled;
    }
}

internal class PointSetCollection
{
    internal PointSetData[] Sets;
    internal PointSetCollection(PointSetData[] sets)
    {
        // Keeps the caller's array reference rather than a copy, so later changes to that array
        // show through Sets.
        Sets = sets;
    }
}
