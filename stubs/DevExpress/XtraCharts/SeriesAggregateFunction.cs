// Stand-in for DevExpress XtraCharts (SeriesAggregateFunction): how a series joins its points of one measure unit.
namespace DevExpress.XtraCharts
{
    public enum SeriesAggregateFunction
    {
        Default,
        None,
        Average,
        Sum,
        Minimum,
        Maximum,
        Count
    }
}
