// Stand-in for FastReport's SQLite data connection plug-in.
namespace FastReport.Data
{
    public class SQLiteDataConnection : DataConnectionBase
    {
    }
}
