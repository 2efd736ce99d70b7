// Stand-in for the maker's RasterMaps library: the maker's raster map formats can't be read here; a raster map is a
// picture with its world file beside it (the six lines of an ESRI world file: pixel width, two rotation terms, pixel
// height (negative), longitude and latitude of the upper-left pixel's centre), in geographic coordinates.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using GeoClasses;

namespace RasterMaps
{
    public class WorldFileRasterMap : IRasterMap
    {
        private readonly Bitmap picture;
        private readonly double pixelWidth, pixelHeight, left, top;

        public WorldFileRasterMap(string path, Bitmap picture, double[] world)
        {
            lpMapName = Path.GetFileNameWithoutExtension(path);
            this.picture = picture;
            pixelWidth = world[0];
            pixelHeight = world[3];
            left = world[4] - pixelWidth / 2.0;
            top = world[5] - pixelHeight / 2.0;
        }

        public string lpMapName { get; }

        public MapProjection TypeFormatProjection => MapProjection.WGS84;

        public double MinLatitude => top + pixelHeight * picture.Height;
        public double MaxLatitude => top;
        public double MinLongitude => left;
        public double MaxLongitude => left + pixelWidth * picture.Width;

        public int widthImage => picture.Width;
        public int heigthImage => picture.Height;
        /// <summary>A world file's picture is not turned.</summary>
        public double deviationAngleMeridian => 0.0;
        public double deviationAngleParallel => 0.0;
        public double MinLat => MinLatitude;
        public double MaxLat => MaxLatitude;
        public double MinLng => MinLongitude;
        public double MaxLng => MaxLongitude;

        public double ZoomConverterDbl(double degreesPerPixel)
        {
            return degreesPerPixel > 0.0 ? pixelWidth / degreesPerPixel : double.MaxValue;
        }

        public double ZoomConverterDbl(double latitude1, double latitude2, double height, double longitude)
        {
            double span = Math.Abs(latitude1 - latitude2);
            return span > 0.0 && height > 0.0 ? Math.Abs(pixelHeight) / (span / height) : double.MaxValue;
        }

        public int GetPixParallelCutRectangle(int width, int height)
        {
            return width;
        }

        public bool DrawMap(Bitmap target, int offsetX, int offsetY, SettingsRasterMaps settings)
        {
            if (settings.ExternalAbortDelegate != null && settings.ExternalAbortDelegate())
                return false;
            double scale = settings.levelOfDetail;
            using (Graphics graphics = Graphics.FromImage(target))
                graphics.DrawImage(picture, settings.DeltaMouseX + offsetX, settings.DeltaMouseY + offsetY,
                    (float)(picture.Width * scale), (float)(picture.Height * scale));
            return true;
        }

        public void GeoToScreen(double latitude, double longitude, PointDouble point, SettingsRasterMaps settings)
        {
            point.Longitude = (longitude - left) / pixelWidth * settings.levelOfDetail + settings.DeltaMouseX;
            point.Latitude = (latitude - top) / pixelHeight * settings.levelOfDetail + settings.DeltaMouseY;
        }

        public void GeoToScreen(IntermediateCoordinates coordinates, PointDouble point, SettingsRasterMaps settings)
        {
            GeoToScreen(coordinates.Latitude, coordinates.Longitude, point, settings);
        }

        public void ScreenToGeo(PointDouble point, double x, double y, SettingsRasterMaps settings)
        {
            point.Longitude = left + (x - settings.DeltaMouseX) / settings.levelOfDetail * pixelWidth;
            point.Latitude = top + (y - settings.DeltaMouseY) / settings.levelOfDetail * pixelHeight;
        }

        public double GetDegreePerPixel(SettingsRasterMaps settings)
        {
            return pixelWidth / settings.levelOfDetail;
        }

        public int ZoomConverter(double degreesPerPixel)
        {
            return SearchNearestLevel(degreesPerPixel);
        }

        public int SearchNearestLevel(double degreesPerPixel)
        {
            double[] levels = RasterMapsInfo.arrayZoomRasterMaps;
            int best = 0;
            for (int i = 1; i < levels.Length; i++)
                if (Math.Abs(pixelWidth * 100.0 / levels[i] - degreesPerPixel) < Math.Abs(pixelWidth * 100.0 / levels[best] - degreesPerPixel))
                    best = i;
            return best;
        }

        public bool InsideCard(double latitude, double longitude)
        {
            return latitude >= MinLatitude && latitude <= MaxLatitude && longitude >= MinLongitude && longitude <= MaxLongitude;
        }

        public bool InsideCard(IntermediateCoordinates coordinates)
        {
            return InsideCard(coordinates.Latitude, coordinates.Longitude);
        }

        /// <summary>A picture's border is its bounds.</summary>
        public bool InsideCardBorder(double latitude, double longitude)
        {
            return InsideCard(latitude, longitude);
        }

        public bool InsideCardBorder(IntermediateCoordinates coordinates)
        {
            return InsideCard(coordinates);
        }
    }
}
