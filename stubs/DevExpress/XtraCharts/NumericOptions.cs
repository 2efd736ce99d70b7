// Stand-in for DevExpress XtraCharts (NumericOptions): the format and precision of numbers in labels.
namespace DevExpress.XtraCharts
{
    public class NumericOptions
    {
        public NumericFormat Format { get; set; } = NumericFormat.General;
        public int Precision { get; set; } = 2;
    }
}
