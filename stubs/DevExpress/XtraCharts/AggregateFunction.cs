// Stand-in for DevExpress XtraCharts (AggregateFunction): how an axis joins points of one measure unit.
namespace DevExpress.XtraCharts
{
    public enum AggregateFunction
    {
        None,
        Average,
        Sum,
        Minimum,
        Maximum,
        Count
    }
}
