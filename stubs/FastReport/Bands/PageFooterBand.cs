// Stand-in for FastReport (reporting engine): the page footer band.
namespace FastReport
{
    public class PageFooterBand : BandBase
    {
    }
}
