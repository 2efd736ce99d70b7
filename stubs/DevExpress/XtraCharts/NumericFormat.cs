// Stand-in for DevExpress XtraCharts (NumericFormat): how a number in a label is written.
namespace DevExpress.XtraCharts
{
    public enum NumericFormat
    {
        General,
        Scientific,
        FixedPoint,
        Currency,
        Percent,
        Number
    }
}
