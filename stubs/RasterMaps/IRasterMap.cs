// Stand-in for the maker's RasterMaps library: a raster map: its picture drawn into the view and the conversions
// between geographic coordinates and the view's pixels.
using System.Drawing;
using GeoClasses;

namespace RasterMaps
{
    public interface IRasterMap
    {
        string lpMapName { get; }
        MapProjection TypeFormatProjection { get; }
        void DrawMap(Bitmap picture, int offsetX, int offsetY, SettingsRasterMaps settings);
        /// <summary>The point's pixel: Longitude holds x, Latitude holds y.</summary>
        void GeoToScreen(double latitude, double longitude, PointDouble point, SettingsRasterMaps settings);
        void GeoToScreen(IntermediateCoordinates coordinates, PointDouble point, SettingsRasterMaps settings);
        /// <summary>The geographic point of a pixel.</summary>
        void ScreenToGeo(PointDouble point, double x, double y, SettingsRasterMaps settings);
        double GetDegreePerPixel(SettingsRasterMaps settings);
        /// <summary>The zoom step (index into RasterMapsInfo.arrayZoomRasterMaps) nearest to degrees per pixel.</summary>
        int ZoomConverter(double degreesPerPixel);
        int SearchNearestLevel(double degreesPerPixel);
        bool InsideCard(double latitude, double longitude);
        bool InsideCard(IntermediateCoordinates coordinates);
        bool InsideCardBorder(double latitude, double longitude);
        bool InsideCardBorder(IntermediateCoordinates coordinates);
    }
}
