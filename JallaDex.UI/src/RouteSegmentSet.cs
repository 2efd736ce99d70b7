/*
 * Groups route segments with a point and closed flag and checks membership; IsComplete is true
 * only for sets built from a whole array.
 */
using GeoClasses;
using System.Drawing;

internal class RouteSegmentSet
{
    #region Constructors

    internal RouteSegmentSet(RouteSegment[] item, PointF point, bool clipped)
    {
        Segments = item;
        Point = point;
        IsClosed = clipped;
        IsComplete = true;
    }

    internal RouteSegmentSet(int flags, bool clippedStart, IntermediateCoordinates ic, PointF lp, bool found, int direction)
    {
        IsClosed = clippedStart;
        Point = lp;
        Segments = new RouteSegment[] { new RouteSegment(flags, ic, found, direction) };
        IsComplete = false;
    }

    /// <summary>
    /// Copies another set but replaces IsClosed; the Segments array is shared, not copied, so
    /// changes to its elements show in both.
    /// </summary>
    internal RouteSegmentSet(RouteSegmentSet labelcoord, bool sc)
    {
        IsClosed = sc;
        Point = labelcoord.Point;
        Segments = labelcoord.Segments;
        IsComplete = labelcoord.IsComplete;
    }
    #endregion        // Constructors

    /// <summary>
    /// A segment flagged IsLast matches only one that is also IsLast with the same Key and Id;
    /// otherwise Id alone decides, e.g. Id 4 with IsLast false matches any member with Id 4.
    /// </summary>
    internal bool ContainsSegment(RouteSegment segment)
    {
        int id = segment.Id;
        if (!segment.IsLast)
        {
            for (int i = 0; i < Segments.Length; i++)
            {
                if (id == Segments[i].Id)
                    return true;
            }
            return false;
        }

        int key = segment.Key;
        for (int i = 0; i < Segments.Length; i++)
        {
            RouteSegment current = Segments[i];
            if (current.IsLast && key == current.Key && id == current.Id)
                return true;
        }
        return false;
    }
    internal bool HasSingleSegment()
    {
        return Segments != null && Segments.Length == 1;
    }

    // Variables

    internal RouteSegment[] Segments;
    internal PointF Point;
    internal bool IsClosed;
    internal bool IsComplete;
}
