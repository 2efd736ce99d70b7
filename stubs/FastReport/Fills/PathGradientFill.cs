// Stand-in for FastReport (reporting engine): a gradient from the centre colour to the edge colour.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FastReport
{
    public class PathGradientFill : FillBase
    {
        public Color CenterColor { get; set; } = Color.Black;
        public Color EdgeColor { get; set; } = Color.White;
        public PathGradientStyle Style { get; set; }

        public override Brush CreateBrush(RectangleF rect)
        {
            var path = new GraphicsPath();
            if (Style == PathGradientStyle.Elliptic)
                path.AddEllipse(rect);
            else
                path.AddRectangle(rect);
            return new PathGradientBrush(path) { CenterColor = CenterColor, SurroundColors = new[] { EdgeColor } };
        }

        public override FillBase Clone() => new PathGradientFill { CenterColor = CenterColor, EdgeColor = EdgeColor, Style = Style };
    }
}
