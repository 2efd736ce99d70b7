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
    /// <summary>The point's index in its track (the first point when not taken from one).</summary>
    internal int Index;

    internal MapPosition(double latitude, double longitude, DateTime timestamp, Color color, double run)
    {
        Coordinates.SetIntermediateCoordinates(latitude, longitude);
        Timestamp = timestamp;
        Color = color;
        Run = run;
    }
}
