// Stand-in for FastReport (reporting engine): a two-colour linear gradient.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FastReport
{
    public class LinearGradientFill : FillBase
    {
        public Color StartColor { get; set; } = Color.Black;
        public Color EndColor { get; set; } = Color.White;
        public float Focus { get; set; }
        public float Contrast { get; set; } = 1f;
        public int Angle { get; set; }

        public override Brush CreateBrush(RectangleF rect)
        {
            var brush = new LinearGradientBrush(rect.Width > 0 && rect.Height > 0 ? rect : new RectangleF(rect.Location, new SizeF(1, 1)), StartColor, EndColor, Angle);
            brush.SetSigmaBellShape(Focus, Contrast);
            return brush;
        }

        public override FillBase Clone() => new LinearGradientFill { StartColor = StartColor, EndColor = EndColor, Focus = Focus, Contrast = Contrast, Angle = Angle };
    }
}
