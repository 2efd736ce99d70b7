using AGInterfaces;
using JallaDex.UI;
using System;
using System.Drawing;

/// <summary>
/// Snapshot of one track point's values, with Index recording its position in the track.
/// </summary>
internal sealed class TrackPointInfo
{
    internal int Index;
    internal Coordinates Position;
    internal double Speed;
    internal DateTime Timestamp;
    internal Color MarkerColor;
    internal double Distance;
    internal double Bearing;

    internal TrackPointInfo(double latitude, double longitude, double altitude, double speed, DateTime timestamp, Color markerColor, double distance, double bearing, int index)
    {
        Position.latitude = latitude;
        Position.longitude = longitude;
        Position.altitude = altitude;
        Speed = speed;
        Timestamp = timestamp;
        MarkerColor = markerColor;
        Distance = distance;
        Bearing = bearing;
        Index = index;
    }
}

/// <summary>
/// Result of hit-testing a track time range. Start2 holds the range start and End holds its end.
/// </summary>
internal sealed class TrackSegmentHit
{
    internal DateTime Start2;
    internal DateTime End;
    internal CarInfoForMap CarInfo;
    internal TrackPoint[] TrackPoints;

    /// <summary>
    /// The trackPoints array is kept by reference.
    /// </summary>
    internal TrackSegmentHit(CarInfoForMap carInfo, TrackPoint[] trackPoints, DateTime start, DateTime end)
    {
        CarInfo = carInfo;
        TrackPoints = trackPoints;
        Start2 = start;
        End = end;
    }
}
/// <summary>
/// Result of hit-testing a photo marker: the photo and the vehicle it belongs to.
/// </summary>
internal sealed class PhotoHit
{
    internal PhotoInfo Photo;
    internal CarInfoForMap CarInfo;

    internal PhotoHit(CarInfoForMap carInfo, PhotoInfo photo)
    {
        CarInfo = carInfo;
        Photo = photo;
    }
}
