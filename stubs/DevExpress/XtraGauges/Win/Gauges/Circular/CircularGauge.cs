// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;

namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    /// <summary>Round gauge: drawn as a dial with its ranges, a needle at the value and the value as text.</summary>
    public class CircularGauge : BaseGaugeWin
    {
        public CircularGauge()
            : this("circularGauge")
        {
        }

        public CircularGauge(string name)
            : base(name)
        {
            Scales.CollectionChanged += (s, e) =>
            {
                Hook(Scales);
                OnChanged();
            };
        }

        public BaseChangeableList<ArcScaleComponent> Scales { get; } = new BaseChangeableList<ArcScaleComponent>();

        /// <summary>Adds one scale from 0 to 100.</summary>
        public void AddDefaultElements()
        {
            Scales.Add(new ArcScaleComponent("scale1"));
        }

        internal override void Draw(Graphics g, Rectangle bounds, ColorScheme scheme)
        {
            var area = ModelArea(bounds, out float scale);
            var dial = RectangleF.Inflate(area, -10f * scale, -10f * scale);
            var scaleColor = scheme.Color.IsEmpty ? Color.DimGray : scheme.Color;
            using (var pen = new Pen(scaleColor, Math.Max(1f, 3f * scale)))
                g.DrawEllipse(pen, dial);
            var arc = Scales.FirstOrDefault();
            if (arc != null)
            {
                float sweep = arc.EndAngle - arc.StartAngle;
                float span = arc.MaxValue - arc.MinValue;
                foreach (var range in arc.Ranges)
                {
                    if (span == 0f)
                        break;
                    float start = arc.StartAngle + sweep * (range.StartValue - arc.MinValue) / span;
                    float end = arc.StartAngle + sweep * (range.EndValue - arc.MinValue) / span;
                    var color = range is ScaleRange r ? r.Color : Color.Gray;
                    using (var pen = new Pen(color, Math.Max(1f, 8f * scale)))
                        g.DrawArc(pen, RectangleF.Inflate(dial, -8f * scale, -8f * scale), start, end - start);
                }
                double angle = (arc.StartAngle + sweep * arc.Percent) * Math.PI / 180.0;
                var center = new PointF(dial.X + dial.Width / 2f, dial.Y + dial.Height / 2f);
                float length = dial.Width / 2f - 20f * scale;
                using (var pen = new Pen(Color.Red, Math.Max(1f, 4f * scale)))
                    g.DrawLine(pen, center, new PointF(center.X + (float)Math.Cos(angle) * length, center.Y + (float)Math.Sin(angle) * length));
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(4f, 22f * scale), FontStyle.Bold))
                using (var brush = arc.AppearanceTickmarkText.TextBrush.CreateBrush())
                {
                    string text = FormatValue(arc.Value);
                    var size = g.MeasureString(text, font);
                    g.DrawString(text, font, brush, center.X - size.Width / 2f, center.Y + 25f * scale);
                    using (var small = new Font(FontFamily.GenericSansSerif, Math.Max(4f, 9f * scale)))
                    {
                        g.DrawString(FormatValue(arc.MinValue), small, brush, dial.X + 35f * scale, dial.Bottom - 45f * scale);
                        string max = FormatValue(arc.MaxValue);
                        g.DrawString(max, small, brush, dial.Right - 35f * scale - g.MeasureString(max, small).Width, dial.Bottom - 45f * scale);
                    }
                }
            }
            DrawLabels(g, bounds, scheme);
        }
    }
}
