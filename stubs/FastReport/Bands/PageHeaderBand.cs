// Stand-in for FastReport (reporting engine): the page header band.
namespace FastReport
{
    public class PageHeaderBand : BandBase
    {
    }
}
