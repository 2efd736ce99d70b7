// Stand-in for the maker's InternetMaps library: an internet map: its tiles drawn into a picture and the conversions
// between geographic coordinates and the picture's pixels.
using System.Drawing;
using GeoClasses;

namespace InternetMaps
{
    public interface IInternetMaps
    {
        ResultDrawInternetMap DrawMap(Bitmap picture, int firstIndex, int lastIndex, SettingsInternetMaps settings);
        MapBlocks DownloadCashe(MapBlocks block, SettingsInternetMaps settings);
        bool WriteCashe(MapBlocks block);
        void GeoToScreen(double latitude, double longitude, PointDouble point, SettingsInternetMaps settings);
        void ScreenToGeo(PointDouble point, double x, double y, SettingsInternetMaps settings);
        /// <summary>The area the map covers, in degrees.</summary>
        double MinLat { get; }
        double MaxLat { get; }
        double MinLng { get; }
        double MaxLng { get; }
        bool InsideCard(double latitude, double longitude);
        bool InsideCard(IntermediateCoordinates point);
        int ZoomConverter(double degreesPerPixel);
        int ZoomConverter(double latitude1, double latitude2, double height, SettingsInternetMaps settings);
        double GetDegreePerPixel(SettingsInternetMaps settings);
        Color GetColorLabels(SettingsInternetMaps settings);
        SelectMapObjectBase SelectingObjects(int x, int y, int firstIndex, int lastIndex, SettingsInternetMaps settings);
    }
}
