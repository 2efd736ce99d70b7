// Stand-in for DevExpress.XtraBars.Controls.DockedBarControl: the control a docked bar is drawn in (a ToolStrip).
using System.Windows.Forms;

namespace DevExpress.XtraBars.Controls
{
    public class DockedBarControl : ToolStrip
    {
        /// <summary>The bar shown (its row, column and offset place it in the dock control).</summary>
        internal Bar Bar { get; set; }
    }
}
