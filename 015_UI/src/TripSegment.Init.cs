using System;
using AGInterfaces;

internal partial class TripSegment
{
    /// <summary>
    /// Fills the segment. The constructors' callers hand the position first (latitude, longitude), then the speed,
    /// the times, the trip and the distance; the last value (elevation or bearing) has no field.
    /// </summary>
    private void Init(double latitude, double longitude, double speed, DateTime startTime, DateTime endTime, TimeSpan duration, TripInfo trip, double distance, double elevation)
    {
        Latitude = latitude;
        Coordinates.SetIntermediateCoordinates(latitude, longitude);
        Speed = speed;
        StartTime = startTime;
        EndTime = endTime;
        Duration = duration;
        Trip = trip;
        Distance = distance;
    }
}
