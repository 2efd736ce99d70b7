// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>Layout item that shows only its text (drawn by the layout control).</summary>
    public class SimpleLabelItem : LayoutControlItem
    {
        public OptionsPrintItem OptionsPrint { get; } = new OptionsPrintItem();
    }
}
