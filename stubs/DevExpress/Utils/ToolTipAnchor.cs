// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Utils
{
    /// <summary>Where a tool tip is placed; the stand-in shows tool tips at the cursor.</summary>
    public enum ToolTipAnchor
    {
        Default,
        Object,
        Cursor
    }
}
