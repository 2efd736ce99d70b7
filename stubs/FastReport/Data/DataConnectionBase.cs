// Stand-in for FastReport (reporting engine): base of the report data connections.
namespace FastReport.Data
{
    public class DataConnectionBase : Base
    {
        public string ConnectionString { get; set; }
    }
}
