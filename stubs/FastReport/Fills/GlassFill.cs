// Stand-in for FastReport (reporting engine): a "glass" fill: the colour, lightened by the blend (drawn flat here), optionally hatched.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FastReport
{
    public class GlassFill : FillBase
    {
        public Color Color { get; set; } = Color.White;
        public float Blend { get; set; } = 0.2f;
        public bool Hatch { get; set; } = true;

        public override Brush CreateBrush(RectangleF rect)
        {
            var light = Color.FromArgb(Color.A, Lighten(Color.R), Lighten(Color.G), Lighten(Color.B));
            return Hatch ? new HatchBrush(HatchStyle.DarkUpwardDiagonal, Color, light) : new SolidBrush(light);
        }

        private int Lighten(int c) => (int)(c + (255 - c) * Blend);

        public override FillBase Clone() => new GlassFill { Color = Color, Blend = Blend, Hatch = Hatch };
    }
}
