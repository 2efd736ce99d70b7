using System;
using System.Collections.Generic;
using JallaDex;
using KML;

/// <summary>
/// The area (square metres, the holes taken out) and the perimeter (metres, the outer ring) the
/// geofence editor shows for a polygon; the shell the editor is handed offers no such measure, so
/// it is taken from the map core's geometry.
/// </summary>
internal static class ShellMeasure
{
    internal static Tuple<double, double> CalculateSquarePerimeter(this IAutoGRAPHShell shell, KMLPolygon polygon)
    {
        if (polygon == null || polygon.Points == null || polygon.Points.Count < 3)
            return new Tuple<double, double>(0.0, 0.0);
        double area = Mathematics.GetAreaPolygone(polygon.Points);
        if (polygon.Holes != null)
        {
            foreach (List<KMLSinglePoint> hole in polygon.Holes)
            {
                if (hole != null && hole.Count > 2)
                    area -= Mathematics.GetAreaPolygone(hole);
            }
        }
        double perimeter = 0.0;
        for (int i = 0; i < polygon.Points.Count; i++)
        {
            KMLSinglePoint a = polygon.Points[i];
            KMLSinglePoint b = polygon.Points[(i + 1) % polygon.Points.Count];
            perimeter += Mathematics.GetDistance(a.Lat, a.Lng, b.Lat, b.Lng);
        }
        return new Tuple<double, double>(Math.Max(area, 0.0), perimeter);
    }
}
