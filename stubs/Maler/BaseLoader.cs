// Stand-in for the maker's Maler library (vector maps): the readers of map and GIS layer files. The vector map
// library can't be had here: this plain one reads no format, so no file has a loader.
namespace Maler
{
    public abstract class BaseLoader
    {
        /// <summary>The loader of the file's format; null: no format is known here.</summary>
        public static BaseLoader LoaderByFileName(string path)
        {
            return null;
        }

        public abstract TypeGeoObject GetTypeGeoObject(string path);

        public abstract string[] GetNameGridColumn(string path);
    }
}
