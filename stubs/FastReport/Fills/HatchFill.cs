// Stand-in for FastReport (reporting engine): a hatch of the fore colour over the back colour.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FastReport
{
    public class HatchFill : FillBase
    {
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
        public HatchStyle Style { get; set; } = HatchStyle.BackwardDiagonal;

        public override Brush CreateBrush(RectangleF rect) => new HatchBrush(Style, ForeColor, BackColor);

        public override FillBase Clone() => new HatchFill { ForeColor = ForeColor, BackColor = BackColor, Style = Style };
    }
}
