// Stand-in for the maker's vector map library (Maler): a loaded vector map.
using System.Collections.Generic;
using System.Drawing;
using GeoClasses;

namespace Maler
{
    /// <summary>A loaded vector map (the map module hands its maps to the other modules as these).</summary>
    public interface IVectorMap
    {
        string lpMapName { get; }
        double MinLat { get; }
        double MaxLat { get; }
        double MinLng { get; }
        double MaxLng { get; }
        int MinMpZoom { get; }
        int MaxMpZoom { get; }
        double MaxZoomNonPositiveOffset { get; }
        double MapLengthInMeters { get; }
        MapProjection TypeFormatProjection { get; }
        Graph InsideMapGraph { get; }
        void SetParameters(SettingsVectorMaps settings);
        bool DrawMap(Bitmap image, int offsetX, int offsetY, SettingsVectorMaps settings);
        void GeoToScreen(double latitude, double longitude, PointDouble screen, SettingsVectorMaps settings);
        void GeoToScreen(IntermediateCoordinates point, PointDouble screen, SettingsVectorMaps settings);
        void ScreenToGeo(PointDouble geo, double x, double y, SettingsVectorMaps settings);
        bool InsideCard(double latitude, double longitude);
        bool InsideCard(IntermediateCoordinates point);
        /// <summary>Inside the map as drawn with the settings: 1 inside, 2 undecided, anything else outside.</summary>
        int InsideCard(double latitude, double longitude, SettingsVectorMaps settings);
        int InsideCard(IntermediateCoordinates point, SettingsVectorMaps settings);
        double ZoomConverter(double latitude1, double latitude2, double height);
        double ZoomConverter(double zoom);
        double GetDegreePerPixel(SettingsVectorMaps settings);
        bool FunctionSelectingObjects(int width, int height, int x, int y, out string text, SettingsVectorMaps settings);
        Graph CreateGraphFromMap(SettingsVectorMaps settings, GetRoutingMode mode);
        bool ChangeProjection(MapProjection projection);
        bool ChangePriority();
        ExtractGeoObject[] ExtractGeoObjectByType(TypeGeoObject type, int[] objectTypes, SettingsVectorMaps settings);
        RoutingPointDouble[] GetRoutingFromGraphMap(SettingsVectorMaps settings, double beginLat, double beginLon, double endLat, double endLon, SettingsGetRoute route);
        List<ReportStreet> ReportStreetsAlgorithm(TrackPointDouble[] track, double bufferRadius, SettingsVectorMaps settings, SettingsMapMatching matching);
        void MapMatchingAlgorithm(TrackPointDouble[] track, double bufferRadius, SettingsVectorMaps settings, SettingsMapMatching matching);
    }
}
