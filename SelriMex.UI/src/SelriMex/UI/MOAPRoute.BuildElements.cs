using System;
using System.Collections.Generic;

namespace SelriMex.UI
{
    using DBHandler.UI;

    public sealed partial class MOAPRoute
    {
        /// <summary>The point type that marks a stop; points of any other type draw segments.</summary>
        const int StopPointType = 1;

        /// <summary>
        /// The route's elements in one direction, from its points in sequence order: the points of one sequence index
        /// (RPS_Index) are one element, a stop (its first point) or a segment (a line through them, at least two points).
        /// Stops and segments are built only when the settings synchronise them.
        /// </summary>
        MOAPElement[] BuildElements(ModComSettings s, DBRoutePoint[] points, Func<int, string, string, int, string> segmentNamer, Func<int, string, string> stopNamer)
        {
            var elements = new List<MOAPElement>();
            for (int first = 0, last; first < points.Length; first = last + 1)
            {
                last = first;
                while (last + 1 < points.Length && points[last + 1].RPS_Index == points[first].RPS_Index)
                    last++;

                if (points[first].Type == StopPointType)
                {
                    if (s.SyncStops)
                        AddStop(elements, points, first, s.StopRadius, stopNamer);
                }
                else if (s.SyncSegments && last > first)
                    AddSegment(elements, points, first, last, s.SegmentDeviation, segmentNamer);
            }
            return elements.ToArray();
        }
    }
}
