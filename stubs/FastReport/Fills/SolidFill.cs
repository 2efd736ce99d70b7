// Stand-in for FastReport (reporting engine): a one-colour fill.
using System.Drawing;

namespace FastReport
{
    public class SolidFill : FillBase
    {
        public Color Color { get; set; }

        public SolidFill() : this(Color.Transparent)
        {
        }

        public SolidFill(Color color)
        {
            Color = color;
        }

        public override Brush CreateBrush(RectangleF rect) => new SolidBrush(Color);

        public override FillBase Clone() => new SolidFill(Color);
    }
}
