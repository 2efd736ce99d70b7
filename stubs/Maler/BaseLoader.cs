// Stand-in for the maker's Maler library (vector maps): the readers of map and GIS layer files. The vector map
// library can't be had here: this plain one reads no format, so no file has a loader, no map is made, saved or
// decrypted, and no map key exists or passes the check.
using System.IO;
using GeoClasses;

namespace Maler
{
    public class BaseLoader
    {
        /// <summary>The projection a map made by this loader is read in.</summary>
        public MapProjection ProjectionVectorMap;

        /// <summary>The loader of the file's format; null: no format is known here.</summary>
        public static BaseLoader LoaderByFileName(string path)
        {
            return null;
        }

        public virtual TypeGeoObject GetTypeGeoObject(string path)
        {
            return default(TypeGeoObject);
        }

        public virtual string[] GetNameGridColumn(string path)
        {
            return new string[0];
        }

        /// <summary>The map the file holds; null: no format is read here.</summary>
        public virtual IVectorMap CreateMap(string path, bool loadGraph)
        {
            return null;
        }

        public virtual bool InsideCard(string path, double latitude, double longitude)
        {
            return false;
        }

        public virtual bool InsideCard(string path, IntermediateCoordinates point)
        {
            return InsideCard(path, point.Latitude, point.Longitude);
        }

        /// <summary>Writes a map to a file; false: no format is written here.</summary>
        public bool SaveMap(IVectorMap map, string path, Graph graph, string oldPath, bool encrypt)
        {
            return false;
        }

        /// <summary>The maker's encrypted map stream can't be read here: null.</summary>
        public static Stream DecryptAga(Stream stream)
        {
            return null;
        }

        /// <summary>This machine's map key: none is made here.</summary>
        public static string GetKeyMap()
        {
            return string.Empty;
        }

        /// <summary>The map key check: no key passes it here.</summary>
        public static bool IsValidKeyMap(string key)
        {
            return false;
        }
    }
}
