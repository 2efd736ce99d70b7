using GeoClasses;
using InternetMaps;

// The tile layer's members the view calls on its layer and no file holds, written from their callers (RenderTile reads
// the layer data as a DrawInput, GetLayerIndex/GetLayerOrder its two settings' levels; IsPointInRange converts so).
internal partial class MapTileLoader
{
    /// <summary>What a drawing pass and the conversions need: the tile source and the view's offset and level.</summary>
    internal override object GetLayerData()
    {
        if (MapService == null)
            return null;
        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = contentLeft, DeltaMouseY = contentTop, Level = contentScale, MapType = mapType };
        return new DrawInput { Source = MapService, MapTypes = MapTypes, Settings = settings, FallbackSettings = (SettingsInternetMaps)settings.Clone() };
    }

    /// <summary>A place (degrees) to its view pixel (Longitude x, Latitude y).</summary>
    internal override void DrawPoint(double lat, double lng, PointDouble pt, object layerData)
    {
        DrawInput input = layerData as DrawInput;
        input?.Source.GeoToScreen(lat, lng, pt, input.Settings);
    }

    internal override void DrawIntermediatePoint(IntermediateCoordinates coor, PointDouble pt, object layerData)
    {
        DrawPoint(coor.Latitude, coor.Longitude, pt, layerData);
    }

    /// <summary>A view pixel to its place (degrees).</summary>
    internal override void DrawRoutePoint(double x, double y, PointDouble pt, object layerData)
    {
        DrawInput input = layerData as DrawInput;
        input?.Source.ScreenToGeo(pt, x, y, input.Settings);
    }
}
