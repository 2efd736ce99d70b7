// Stand-in for DevExpress.XtraBars.Controls.DockedBarControl: the control a docked bar is drawn in (a ToolStrip).
using System.Windows.Forms;

namespace DevExpress.XtraBars.Controls
{
    public class DockedBarControl : ToolStrip
    {
        /// <summary>The bar shown (its row, column and offset place it in the dock control).</summary>
        internal Bar Bar { get; set; }

        /// <summary>Mono's ToolStrip, as it hands the items that don't fit to its overflow, lays the overflow out with the items
        /// it held before: an item back in the bar from there (the bar widened) lay at the overflow's place, over the bar's
        /// first items. The bar's items are placed again once the overflow holds its own.</summary>
        protected override void SetDisplayedItems()
        {
            base.SetDisplayedItems();
            LayoutEngine.Layout(this, new LayoutEventArgs(this, null));
        }
    }
}
