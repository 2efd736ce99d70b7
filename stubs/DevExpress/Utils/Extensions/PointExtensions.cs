// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.Utils.Extensions
{
    /// <summary>Point helpers.</summary>
    public static class PointExtensions
    {
        /// <summary>The point moved by the offset.</summary>
        public static Point WithOffset(this Point p, Point offset)
        {
            return new Point(p.X + offset.X, p.Y + offset.Y);
        }
    }
}
