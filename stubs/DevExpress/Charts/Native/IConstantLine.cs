// Stand-in for DevExpress.Charts.Native.IConstantLine: a constant line of a chart axis.
namespace DevExpress.Charts.Native
{
    public interface IConstantLine
    {
    }
}
