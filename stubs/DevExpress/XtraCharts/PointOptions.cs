// Stand-in for DevExpress XtraCharts (PointOptions): what a series point's label (or legend entry) shows.
namespace DevExpress.XtraCharts
{
    public class PointOptions
    {
        public PointView PointView { get; set; } = PointView.Undefined;
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();
    }
}
