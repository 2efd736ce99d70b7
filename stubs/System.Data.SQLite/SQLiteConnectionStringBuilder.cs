// Stand-in for System.Data.SQLite's SQLiteConnectionStringBuilder: builds a connection string the wrapped
// Mono.Data.Sqlite connection reads (data source, GUIDs stored as binary).
using System.Data.Common;

namespace System.Data.SQLite
{
    public sealed class SQLiteConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource
        {
            get { return TryGetValue("Data Source", out object value) ? (string)value : null; }
            set { this["Data Source"] = value; }
        }

        public bool BinaryGUID
        {
            get { return TryGetValue("BinaryGUID", out object value) && Convert.ToBoolean(value); }
            set { this["BinaryGUID"] = value; }
        }
    }
}
