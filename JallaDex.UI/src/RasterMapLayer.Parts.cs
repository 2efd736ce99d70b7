using GeoClasses;
using RasterMaps;

internal sealed partial class RasterMapLayer
{
    /// <summary>
    /// The middle of a box on the map's picture drawn at the given scale: the corners are put on
    /// the picture, and the point half way between them is taken back to degrees.
    /// </summary>
    private static PointDouble GetCenterPoint(IRasterMap map, double latBottom, double latTop, double lngLeft, double lngRight, double detailLevel)
    {
        SettingsRasterMaps settings = new SettingsRasterMaps { levelOfDetail = detailLevel };
        PointDouble corner1 = new PointDouble();
        PointDouble corner2 = new PointDouble();
        map.GeoToScreen(latBottom, lngLeft, corner1, settings);
        map.GeoToScreen(latTop, lngRight, corner2, settings);
        PointDouble center = new PointDouble();
        map.ScreenToGeo(center, (corner1.Longitude + corner2.Longitude) / 2.0, (corner1.Latitude + corner2.Latitude) / 2.0, settings);
        return center;
    }
}
