// Stand-in for FastReport (reporting engine): a band printed after its parent.
namespace FastReport
{
    public class ChildBand : BandBase
    {
    }
}
