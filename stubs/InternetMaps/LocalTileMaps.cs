// Stand-in for the maker's InternetMaps library: internet maps can't be fetched here, so the tiles are read from a
// local folder (the tile cache folder the map module's settings name): <folder>/<map kind>/<level>/<x>/<y>.png. A tile
// the folder does not hold stays blank. Coordinates are Web Mercator with 256-pixel tiles, as internet maps use.
using System;
using System.Drawing;
using System.IO;
using GeoClasses;

namespace InternetMaps
{
    public class LocalTileMaps : IInternetMaps
    {
        public const int TileSize = 256;
        public const double MaxLatitude = 85.05112878;

        public string Folder { get; }

        public LocalTileMaps(string folder)
        {
            Folder = folder;
        }

        /// <summary>The world's side in pixels at a level: 256 at level 1, doubling with each level (as the tile layer counts its levels).</summary>
        private static double WorldSize(int level) => TileSize * Math.Pow(2.0, level - 1);

        /// <summary>The world pixel of a point at a level (x east, y south).</summary>
        public static PointF ToWorld(double latitude, double longitude, int level)
        {
            double size = WorldSize(level);
            double lat = Math.Max(-MaxLatitude, Math.Min(MaxLatitude, latitude)) * Math.PI / 180.0;
            double x = (longitude + 180.0) / 360.0 * size;
            double y = (1.0 - Math.Log(Math.Tan(lat) + 1.0 / Math.Cos(lat)) / Math.PI) / 2.0 * size;
            return new PointF((float)x, (float)y);
        }

        /// <summary>The point at a world pixel of a level.</summary>
        public static PointDouble FromWorld(double x, double y, int level)
        {
            double size = WorldSize(level);
            double n = Math.PI - 2.0 * Math.PI * y / size;
            return new PointDouble { Longitude = x / size * 360.0 - 180.0, Latitude = 180.0 / Math.PI * Math.Atan(Math.Sinh(n)) };
        }

        public string TilePath(MapBlocks block)
        {
            return Path.Combine(Folder ?? string.Empty, block.MapType.ToString(), block.Level.ToString(), block.X.ToString(), block.Y + ".png");
        }

        /// <summary>Draws the tiles the folder holds into the picture; the others stay blank.</summary>
        public ResultDrawInternetMap DrawMap(Bitmap picture, int firstIndex, int lastIndex, SettingsInternetMaps settings)
        {
            ResultDrawInternetMap result = new ResultDrawInternetMap();
            int count = 1 << Math.Max(0, Math.Min(settings.Level - 1, 30));
            int left = (int)Math.Floor(-settings.DeltaMouseX / (double)TileSize);
            int top = (int)Math.Floor(-settings.DeltaMouseY / (double)TileSize);
            int right = (int)Math.Floor((picture.Width - settings.DeltaMouseX - 1) / (double)TileSize);
            int bottom = (int)Math.Floor((picture.Height - settings.DeltaMouseY - 1) / (double)TileSize);
            using (Graphics graphics = Graphics.FromImage(picture))
            {
                for (int ty = Math.Max(0, top); ty <= Math.Min(count - 1, bottom); ty++)
                {
                    for (int tx = Math.Max(0, left); tx <= Math.Min(count - 1, right); tx++)
                    {
                        if (settings.ExternalAbortDelegate != null && settings.ExternalAbortDelegate())
                            return result;
                        Point at = new Point(tx * TileSize + settings.DeltaMouseX, ty * TileSize + settings.DeltaMouseY);
                        int dx = at.X + TileSize / 2 - picture.Width / 2, dy = at.Y + TileSize / 2 - picture.Height / 2;
                        MapBlocks block = FindExternal(settings, tx, ty) ?? new MapBlocks { MapType = settings.MapType, Level = settings.Level, X = tx, Y = ty };
                        block.ScreenPosition = at;
                        block.centrDist = dx * dx + dy * dy;
                        if (block.Image == null)
                            DownloadCashe(block, settings);
                        if (block.Image != null)
                        {
                            graphics.DrawImage(block.Image, at.X, at.Y, TileSize, TileSize);
                            result.readyMapBlocks.Add(block);
                        }
                        else if (!block.tileNotLoaded) // a tile the folder lacks stays blank: there is nowhere else to fetch it from
                            result.downloadMapBlocks.Add(block);
                    }
                }
            }
            return result;
        }

        private static MapBlocks FindExternal(SettingsInternetMaps settings, int x, int y)
        {
            if (settings.externalArrayMapBlocks == null)
                return null;
            foreach (MapBlocks block in settings.externalArrayMapBlocks)
                if (block != null && block.X == x && block.Y == y && block.Level == settings.Level && block.MapType == settings.MapType)
                    return block;
            return null;
        }

        /// <summary>"Gets" a tile: from the tile folder only (nothing is fetched); marked not loaded where there is none.</summary>
        public MapBlocks DownloadCashe(MapBlocks block, SettingsInternetMaps settings)
        {
            string path = TilePath(block);
            block.tileNotLoaded = !File.Exists(path);
            if (!block.tileNotLoaded)
            {
                using (Image image = Image.FromFile(path))
                    block.Image = new Bitmap(image);
            }
            return block;
        }

        /// <summary>Keeps a tile's picture in the tile folder.</summary>
        public bool WriteCashe(MapBlocks block)
        {
            if (block == null || block.Image == null || string.IsNullOrEmpty(Folder))
                return false;
            string path = TilePath(block);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            block.Image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return true;
        }

        /// <summary>The point's pixel on the picture: Longitude holds x, Latitude holds y.</summary>
        public void GeoToScreen(double latitude, double longitude, PointDouble point, SettingsInternetMaps settings)
        {
            PointF world = ToWorld(latitude, longitude, settings.Level);
            point.Longitude = world.X + settings.DeltaMouseX;
            point.Latitude = world.Y + settings.DeltaMouseY;
        }

        /// <summary>The place at a pixel of the picture (x, y as GeoToScreen gives them).</summary>
        public void ScreenToGeo(PointDouble point, double x, double y, SettingsInternetMaps settings)
        {
            PointDouble place = FromWorld(x - settings.DeltaMouseX, y - settings.DeltaMouseY, settings.Level);
            point.Latitude = place.Latitude;
            point.Longitude = place.Longitude;
        }

        public double MinLat => -MaxLatitude;
        public double MaxLat => MaxLatitude;
        public double MinLng => -180.0;
        public double MaxLng => 180.0;

        public bool InsideCard(double latitude, double longitude)
        {
            return Math.Abs(latitude) <= MaxLatitude && longitude >= -180.0 && longitude <= 180.0;
        }

        public bool InsideCard(IntermediateCoordinates point)
        {
            return InsideCard(point.Latitude, point.Longitude);
        }

        /// <summary>The level whose pixel spans the given degrees of longitude (the nearest).</summary>
        public int ZoomConverter(double degreesPerPixel)
        {
            if (!(degreesPerPixel > 0.0))
                return 0;
            return Math.Max(0, (int)Math.Round(Math.Log(360.0 / (TileSize * degreesPerPixel), 2.0)) + 1);
        }

        /// <summary>The highest level at which the latitude span fits the height.</summary>
        public int ZoomConverter(double latitude1, double latitude2, double height, SettingsInternetMaps settings)
        {
            double span = Math.Abs(ToWorld(latitude1, 0.0, 0).Y - ToWorld(latitude2, 0.0, 0).Y);
            if (!(span > 0.0) || height <= 0)
                return 0;
            return Math.Max(0, (int)Math.Floor(Math.Log(height / span, 2.0)));
        }

        public double GetDegreePerPixel(SettingsInternetMaps settings)
        {
            return 360.0 / WorldSize(settings.Level);
        }

        /// <summary>Labels are drawn black over road maps and white over pictures from the sky.</summary>
        public Color GetColorLabels(SettingsInternetMaps settings)
        {
            return settings.MapType == InternetMapType.RoadMap ? Color.Black : Color.White;
        }

        /// <summary>A tile picture holds no objects to pick.</summary>
        public SelectMapObjectBase SelectingObjects(int x, int y, int firstIndex, int lastIndex, SettingsInternetMaps settings)
        {
            return null;
        }
    }
}
