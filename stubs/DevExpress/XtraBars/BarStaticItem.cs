// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>A text shown in a bar (not clickable).</summary>
    public class BarStaticItem : BarItem
    {
        public System.Drawing.StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            return new ToolStripLabel { Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left };
        }
    }
}
