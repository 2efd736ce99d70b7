using System;
using GeoClasses;
using System.Drawing;

/// <summary>
/// Last known vehicle point with its time, marker colour and run value from the track.
/// </summary>
internal class MapPosition
{
    internal IntermediateCoordinates Coordinates;
    internal DateTime Timestamp;
    internal Color Color;
    internal double Run;

    internal MapPosition(double latitude, double longitude, DateTime timestamp, Color color, double run)
    {
        Coordinates.SetIntermediateCoordinates(latitude, longitude);
        Timestamp = timestamp;
        Color = color;
        Run = run;
    }
}
