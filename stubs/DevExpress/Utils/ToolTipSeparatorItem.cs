// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Utils
{
    /// <summary>A line between the items of a rich tooltip.</summary>
    public class ToolTipSeparatorItem
    {
        public override string ToString() => "----";
    }
}
