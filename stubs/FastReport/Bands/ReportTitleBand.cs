// Stand-in for FastReport (reporting engine): the report's title band.
namespace FastReport
{
    public class ReportTitleBand : BandBase
    {
    }
}
