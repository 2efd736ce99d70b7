// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>A node's images about to be drawn; a handler may pick other images or draw them itself (Handled).</summary>
    public class CustomDrawNodeImagesEventArgs : System.EventArgs
    {
        public CustomDrawNodeImagesEventArgs(Graphics graphics, TreeListNode node, Rectangle bounds)
        {
            Graphics = graphics;
            Node = node;
            Bounds = bounds;
        }

        public Graphics Graphics { get; }
        public TreeListNode Node { get; }
        public Rectangle Bounds { get; }
        public int SelectImageIndex { get; set; } = -1;
        public Point SelectImageLocation { get; set; }
        public int StateImageIndex { get; set; } = -1;
        public Point StateImageLocation { get; set; }
        public bool Handled { get; set; }
        /// <summary>Where the node's state image goes: the start of the node's bounds, a square as high as the row.</summary>
        public Rectangle StateRect => new Rectangle(Bounds.X, Bounds.Y, Bounds.Height, Bounds.Height);
        public DevExpress.Utils.Drawing.GraphicsCache Cache => cache ?? (cache = new DevExpress.Utils.Drawing.GraphicsCache(Graphics));
        private DevExpress.Utils.Drawing.GraphicsCache cache;
    }
}
