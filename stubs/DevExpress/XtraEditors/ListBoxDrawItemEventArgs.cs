// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;

namespace DevExpress.XtraEditors
{
    /// <summary>An item of a drop-down list about to be drawn; the handler may change its appearance.</summary>
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(object item, int index, Rectangle bounds)
        {
            Item = item;
            Index = index;
            Bounds = bounds;
        }

        public object Item { get; }
        public int Index { get; }
        public Rectangle Bounds { get; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public bool Handled { get; set; }

        /// <summary>Where the item is drawn.</summary>
        public Graphics Graphics { get; set; }

        /// <summary>Draws the item as the list would (its text).</summary>
        public void DefaultDraw()
        {
            Graphics?.DrawString(System.Convert.ToString(Item), System.Drawing.SystemFonts.DefaultFont, System.Drawing.SystemBrushes.ControlText, Bounds);
        }
    }
}
