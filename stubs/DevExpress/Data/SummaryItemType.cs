// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }
}
