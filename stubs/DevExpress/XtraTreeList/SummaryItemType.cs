// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraTreeList
{
    /// <summary>What a column's footer cell sums up.</summary>
    public enum SummaryItemType
    {
        None,
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom
    }
}
