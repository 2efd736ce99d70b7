// Stand-in for DevExpress.Charts.Native.IAxisValueContainer: a chart element placed at one value of an axis (as the axis computes with it).
namespace DevExpress.Charts.Native
{
    public interface IAxisValueContainer
    {
        double Value { get; }
    }
}
