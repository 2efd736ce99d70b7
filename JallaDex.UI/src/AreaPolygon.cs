using System.Drawing;
using AGInterfaces;

/// <summary>
/// An area the trips selector hands with a trip (its outline as coordinates) in the form the track
/// layer draws areas in, filled with the trip's track colour.
/// </summary>
internal sealed class AreaPolygon : IUnitPolygon
{
    public UnitPolygonPoint[] AreaPoints { get; private set; }
    public Color FillColor { get; private set; }

    internal static IUnitPolygon[] From(Coordinates[][] areas, Color color)
    {
        if (areas == null)
            return null;
        IUnitPolygon[] polygons = new IUnitPolygon[areas.Length];
        for (int i = 0; i < areas.Length; i++)
        {
            Coordinates[] outline = areas[i] ?? new Coordinates[0];
            UnitPolygonPoint[] points = new UnitPolygonPoint[outline.Length];
            for (int p = 0; p < outline.Length; p++)
                points[p] = new UnitPolygonPoint { Coordinates = outline[p] };
            polygons[i] = new AreaPolygon { AreaPoints = points, FillColor = color };
        }
        return polygons;
    }
}
