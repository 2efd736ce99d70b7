// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>A text shown in a bar (not clickable).</summary>
    public class BarStaticItem : BarItem
    {
        public System.Drawing.StringAlignment TextAlignment { get; set; }

        public System.Drawing.Image LargeGlyph { get; set; }

        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;

        public System.Drawing.Size Size { get; set; }

        public int Width { get; set; }

        /// <summary>Whether the caption's HTML tags are drawn (kept as a setting; the caption shows as plain text).</summary>
        public DevExpress.Utils.DefaultBoolean AllowHtmlText { get; set; }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            var label = new ToolStripLabel { Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left };
            if (AutoSize == BarStaticItemSize.None && Width > 0)
            {
                label.AutoSize = false;
                label.Width = Width;
            }
            if (ItemAppearance.Normal.Font != null)
                label.Font = ItemAppearance.Normal.Font;
            if (!ItemAppearance.Normal.ForeColor.IsEmpty)
                label.ForeColor = ItemAppearance.Normal.ForeColor;
            return label;
        }
    }
}
