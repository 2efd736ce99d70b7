// Stand-in for DevExpress XtraCharts (DateTimeMeasureUnit): the unit date-time arguments are measured in.
namespace DevExpress.XtraCharts
{
    public enum DateTimeMeasureUnit
    {
        Millisecond,
        Second,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Quarter,
        Year
    }
}
