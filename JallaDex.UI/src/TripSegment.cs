using System;
using AGInterfaces;
using GeoClasses;

internal partial class TripSegment
{
    #region Constructors

    /// <summary>
    /// Holds one trip sample or span: speed, coordinates, start and end times, duration and its
    /// TripInfo, with each constructor passing its arguments to the same Init call.
    /// </summary>
    internal TripSegment(double speed, double lat, double lon, DateTime datetime, TimeSpan dt, TripInfo tripinfo, double p, double elev)
    {
        // A single timestamp is passed as both start and end time.
        Init(speed, lat, lon, datetime, datetime, dt, tripinfo, p, elev);
    }
    internal TripSegment(double speed, double lat, double lon, DateTime startTime, DateTime endTime, TimeSpan dt, TripInfo tripinfo, double p, double elev)
    {
        Init(speed, lat, lon, startTime, endTime, dt, tripinfo, p, elev);
    }
    /// <summary>
    /// This form and the next take Duration and Trip from segmentItem, which must not be null, and
    /// pass v1 and v2 where the others pass p and elev.
    /// </summary>
    internal TripSegment(double speed, double lat, double lon, DateTime datetime, double v1, double v2, TripSegment segmentItem)
    {
        Init(speed, lat, lon, datetime, datetime, segmentItem.Duration, segmentItem.Trip, v1, v2);
    }
    internal TripSegment(double speed, double lat, double lon, DateTime startItemObj, DateTime endItemObj, double v1, double v2, TripSegment segmentItem)
    {
        Init(speed, lat, lon, startItemObj, endItemObj, segmentItem.Duration, segmentItem.Trip, v1, v2);
    }
    #endregion        // Constructors

    // Variables

    internal double Latitude;
    internal IntermediateCoordinates Coordinates;
    /// <summary>The position under the name the map layers read it by.</summary>
    internal IntermediateCoordinates Position => Coordinates;
    internal DateTime StartTime;
    internal DateTime EndTime;
    internal TimeSpan Duration;
    internal TripInfo Trip;
    internal double Speed;
    internal double Distance;
}
