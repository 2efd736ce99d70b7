// Stand-in for DevExpress XtraCharts (PointView): what a point's label shows.
namespace DevExpress.XtraCharts
{
    public enum PointView
    {
        Undefined,
        Argument,
        Values,
        ArgumentAndValues,
        SeriesName
    }
}
