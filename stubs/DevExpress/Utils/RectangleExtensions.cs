// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>Corners and centre of a rectangle.</summary>
    public static class RectangleExtensions
    {
        public static Point LeftTop(this Rectangle r) => new Point(r.Left, r.Top);
        public static Point LeftBottom(this Rectangle r) => new Point(r.Left, r.Bottom);
        public static Point RightTop(this Rectangle r) => new Point(r.Right, r.Top);
        public static Point RightBottom(this Rectangle r) => new Point(r.Right, r.Bottom);
        public static Point Center(this Rectangle r) => new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
    }
}
