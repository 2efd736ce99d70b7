// Stand-in for DevExpress (a plain replacement over Windows Forms): corners of a rectangle.
using System.Drawing;

namespace DevExpress.XtraCharts.Native
{
    public static class RectangleExtensions
    {
        public static Point LeftBottom(Rectangle rect) => new Point(rect.Left, rect.Bottom);

        public static Point RightBottom(Rectangle rect) => new Point(rect.Right, rect.Bottom);
    }
}
