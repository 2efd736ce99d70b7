// Stand-in for FastReport (reporting engine): a group's footer band.
namespace FastReport
{
    public class GroupFooterBand : BandBase
    {
    }
}
