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

        public void DrawMap(Bitmap target, int offsetX, int offsetY, SettingsRasterMaps settings)
        {
            if (settings.ExternalAbortDelegate != null && settings.ExternalAbortDelegate())
                return;
            double scale = settings.levelOfDetail;
            using (Graphics graphics = Graphics.FromImage(target))
                graphics.DrawImage(picture, (float)(settings.DeltaMouseX + offsetX), (float)(settings.DeltaMouseY + offsetY),
                    (float)(picture.Width * scale), (float)(picture.Height * scale));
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
