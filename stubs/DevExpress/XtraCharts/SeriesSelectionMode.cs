// Stand-in for DevExpress XtraCharts (SeriesSelectionMode): what a click on a series selects.
namespace DevExpress.XtraCharts
{
    public enum SeriesSelectionMode
    {
        Point,
        Series,
        Argument
    }
}
