// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>What a painter draws on: the graphics and the area.</summary>
    public class GraphicsInfoArgs
    {
        public GraphicsInfoArgs(Graphics graphics, Rectangle bounds)
        {
            Graphics = graphics;
            Bounds = bounds;
        }

        public Graphics Graphics { get; }

        public Rectangle Bounds { get; }
    }
}
