using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// A trip as the viewers draw it: its points, bounds, time span and the statuses along it.
    /// </summary>
    public class TripInfo
    {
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
        public IUnitPolygon[] trackPolygonsForArea;
        public System.Drawing.Color defaultTrackColor;
        public Coordinates[] lines;
    }
}
