// Stand-in for DevExpress.Data.CustomSummaryEventHandler: handler of a view's CustomSummaryCalculate.
namespace DevExpress.Data
{
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
