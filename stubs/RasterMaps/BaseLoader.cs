// Stand-in for the maker's RasterMaps library: opens a raster map: a picture with its world file (<name>.<x><last
// letter>w, e.g. .pgw, .jgw, .tfw, or .wld). Other formats are not read here.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace RasterMaps
{
    public static class BaseLoader
    {
        public static IRasterMap CreateMap(string path)
        {
            string extension = Path.GetExtension(path);
            string[] candidates = extension.Length >= 3
                ? new[] { Path.ChangeExtension(path, extension.Substring(1, 1) + extension.Substring(extension.Length - 1) + "w"), Path.ChangeExtension(path, "wld") }
                : new[] { Path.ChangeExtension(path, "wld") };
            string worldFile = candidates.FirstOrDefault(File.Exists);
            if (worldFile == null)
                throw new NotSupportedException(Path.GetFileName(path) + ": no world file beside the picture; other raster map formats are not read here.");
            double[] world = File.ReadAllLines(worldFile).Where(line => line.Trim().Length > 0).Take(6)
                .Select(line => double.Parse(line.Trim(), CultureInfo.InvariantCulture)).ToArray();
            if (world.Length < 6 || world[0] == 0.0 || world[3] == 0.0)
                throw new InvalidDataException(Path.GetFileName(worldFile) + ": not a world file.");
            Bitmap picture;
            using (Image image = Image.FromFile(path))
                picture = new Bitmap(image);
            return new WorldFileRasterMap(path, picture, world);
        }
    }
}
