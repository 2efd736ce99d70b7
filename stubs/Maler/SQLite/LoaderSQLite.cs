// Stand-in for the maker's Maler library (vector maps): the vector map's database of points of interest. No such database is installed here, so it
// holds none and the map draws no points of interest from it.
namespace Maler.SQLite
{
    public class LoaderSQLite
    {
        /// <summary>The database file, or null when there is none.</summary>
        public string Path { get; private set; }

        public static LoaderSQLite CreateDb()
        {
            return new LoaderSQLite();
        }
    }
}
