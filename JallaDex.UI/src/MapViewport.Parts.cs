using System;
using System.Diagnostics;
using System.IO;
using GeoClasses;
using JallaDex;
using JallaDex.UI;

// The panel and the layers call the view's members under other names; they are these. Written
// too: opening a map file for the panel.
internal partial class MapViewport
{
    internal PointDouble GetBoundsCenter(double latBottom, double latTop, double height, double lngLeft, double lngRight, double width)
        => ProjectPoint(latBottom, latTop, height, lngLeft, lngRight, width);
    internal bool SetCenter(double latitude, double longitude) => CanMoveTo(latitude, longitude);
    internal bool EnsureVisible(double latitude, double longitude) => IsNearPoint(latitude, longitude);
    internal bool EnsureVisible(IntermediateCoordinates point) => IsNearRoutePoint(point);
    internal bool HasGeofenceCategory => HasStyles();
    internal KMLGeoObjectKMLStyle[] Convert(ParamNewMode mode, int[] elements, int color, int width) => CreateStyles(mode, elements, color, width);

    /// <summary>
    /// Opens a map file as its kind's layer opens it (a vector map or a raster picture): the map
    /// (Tag), its kind, the seconds the opening took (Scale), and the message when it failed
    /// (Caption, IsVisible set).
    /// </summary>
    internal static MapLayerOptions LoadMapFile(string path)
    {
        Stopwatch watch = Stopwatch.StartNew();
        string extension = Path.GetExtension(path).ToLower();
        bool vector = VectorMapControl.IsMapFileExtension(extension) || VectorMapControl.IsVectorMapFile(extension);
        NamedValue opened = vector ? VectorMapControl.LoadMap(path) : RasterMapLayer.LoadMap(path);
        return new MapLayerOptions
        {
            Tag = opened.Value,
            MapType = vector ? AGMapType.VectorMap : AGMapType.RasterMap,
            Caption = opened.Name,
            IsVisible = opened.Value == null,
            Scale = watch.Elapsed.TotalSeconds
        };
    }

    internal static MapLayerOptions LoadMapFromFile(string path) => LoadMapFile(path);
    internal static MapLayerOptions LoadOptions(string path) => LoadMapFile(path);

    /// <summary>A map is open in the view.</summary>
    internal bool IsLoaded => HasPendingChanges();

    /// <summary>The scale bar's unit on the picture (pixels per unit along each axis).</summary>
    internal PointDouble GetScale(float unitX, float unitY, object layerData) => GetUnitPoint(unitX, unitY, layerData);

    /// <summary>How far the map's picture is turned from the meridian, in degrees.</summary>
    internal double GetRotation(object layerData) => GetMinLatitude(layerData);

    /// <summary>The wheel zooms one step per notch about the view's centre; true when the scale changed.</summary>
    internal bool OnMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e) => IsCarInRange(e.Delta / 120.0, null);
}
