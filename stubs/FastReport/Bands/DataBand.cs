// Stand-in for FastReport (reporting engine): the band printed once for each row of its data source.
namespace FastReport
{
    public class DataBand : BandBase
    {
        public Data.DataSourceBase DataSource { get; set; }
        public string Filter { get; set; }
        public bool KeepChild { get; set; }
    }
}
