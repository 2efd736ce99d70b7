// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    /// <summary>One row about to be drawn; DefaultDraw draws it as usual first.</summary>
    public class CustomDrawRowEventArgs : EventArgs
    {
        private readonly Action defaultDraw;

        public CustomDrawRowEventArgs(Graphics graphics, Rectangle bounds, RowInfo rowInfo, bool selected, Action defaultDraw)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowInfo = rowInfo;
            Selected = selected;
            this.defaultDraw = defaultDraw;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public RowInfo RowInfo { get; }
        public TreeListNode Node => RowInfo?.Node;
        /// <summary>Whether the row is selected.</summary>
        public bool Selected { get; }
        public bool Handled { get; set; }

        /// <summary>How the row is painted (colours, font).</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public DevExpress.Utils.Drawing.GraphicsCache Cache => cache ?? (cache = new DevExpress.Utils.Drawing.GraphicsCache(Graphics));
        private DevExpress.Utils.Drawing.GraphicsCache cache;

        public void DefaultDraw()
        {
            defaultDraw?.Invoke();
        }
    }
}
