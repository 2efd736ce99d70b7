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
        /// <summary>Draws the map into the picture; false when the drawing was stopped.</summary>
        bool DrawMap(Bitmap picture, int offsetX, int offsetY, SettingsRasterMaps settings);
        /// <summary>The picture's size in pixels and its turn from the meridian and the parallel, in degrees.</summary>
        int widthImage { get; }
        int heigthImage { get; }
        double deviationAngleMeridian { get; }
        double deviationAngleParallel { get; }
        /// <summary>The area the map covers, in degrees.</summary>
        double MinLat { get; }
        double MaxLat { get; }
        double MinLng { get; }
        double MaxLng { get; }
        /// <summary>The scale (level of detail) at which the given degrees of longitude fill one pixel.</summary>
        double ZoomConverterDbl(double degreesPerPixel);
        /// <summary>The scale at which the latitude span fills the height (pixels) at the given longitude.</summary>
        double ZoomConverterDbl(double latitude1, double latitude2, double height, double longitude);
        /// <summary>The width in pixels of a picture of the given size along the map's parallels.</summary>
        int GetPixParallelCutRectangle(int width, int height);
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
