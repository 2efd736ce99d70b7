using AGInterfaces;
using JallaDex.UI;
using System;
using System.Drawing;

/// <summary>
/// Snapshot of one track point's values; Index is the cursor image the point gives the vehicle.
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

    // The layers and the panel read the fields under other names: their plain ones.
    internal Coordinates Coordinates => Position;
    internal double Altitude => Position.altitude;
    internal Color Color => MarkerColor;
    internal Color CursorColor => MarkerColor;
    internal int CursorImage => Index;
    internal double Heading => Bearing;
    internal double Run => Distance;
    internal DateTime Time => Timestamp;

    /// <summary>
    /// The track layer hands the point's heading, speed, run and cursor image in this order
    /// (InterpolatePoint), so each is kept in the field its readers take it from.
    /// </summary>
    internal TrackPointInfo(double latitude, double longitude, double altitude, double bearing, DateTime timestamp, Color markerColor, double speed, double distance, int index)
    {
        Position.latitude = latitude;
        Position.longitude = longitude;
        Position.altitude = altitude;
        Bearing = bearing;
        Timestamp = timestamp;
        MarkerColor = markerColor;
        Speed = speed;
        Distance = distance;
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
