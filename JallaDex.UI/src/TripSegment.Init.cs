using System;
using AGInterfaces;

internal partial class TripSegment
{
    /// <summary>
    /// Fills the segment as its readers take it: the position (latitude, longitude) is Coordinates, the third value
    /// is the symbol's rotation in degrees (the layers read it as Latitude), then the times, the trip and the speed;
    /// the last value (altitude or bearing, as the callers hand it) has no field.
    /// </summary>
    private void Init(double latitude, double longitude, double heading, DateTime startTime, DateTime endTime, TimeSpan duration, TripInfo trip, double speed, double last)
    {
        Coordinates.SetIntermediateCoordinates(latitude, longitude);
        Latitude = heading;
        StartTime = startTime;
        EndTime = endTime;
        Duration = duration;
        Trip = trip;
        Speed = speed;
    }
}
