using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// A trip as the viewers draw it: its points, bounds, time span and the statuses along it.
    /// </summary>
    public class TripInfo
    {
        /// <summary>The outlines of the processed area worked on the trip (trips selector), each a closed ring.</summary>
        public Coordinates[][] trackPolygonsForArea;

        /// <summary>A copy of the trip's fields (the arrays themselves are shared).</summary>
        public TripInfo Copy() => (TripInfo)MemberwiseClone();

        public TrackPoint[] trackPoints;
        public Coordinates minCoords;
        public Coordinates maxCoords;
        public int startPos;
        public int endPos;
        public ReportTimeSpan timeSpan;
        public SortedDictionary<string, TrackStatusesInfo> trackStatuses;
        public Dictionary<Guid, TripInfo> multiTripInfo;
        /// <summary>What the map draws along the trip besides its points.</summary>
        public Circles[] circles;
        public PhotoInfo[] photoPoints;
        public System.Drawing.Color defaultTrackColor;
        public Coordinates[] lines;
    }
}
