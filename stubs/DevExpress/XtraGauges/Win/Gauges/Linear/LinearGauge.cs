// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;

namespace DevExpress.XtraGauges.Win.Gauges.Linear
{
    /// <summary>Straight gauge: drawn as a vertical bar filled up to the value, with the value as text.</summary>
    public class LinearGauge : BaseGaugeWin
    {
        public LinearGauge()
            : this("linearGauge")
        {
        }

        public LinearGauge(string name)
            : base(name)
        {
            Scales.CollectionChanged += (s, e) =>
            {
                Hook(Scales);
                OnChanged();
            };
        }

        public BaseChangeableList<LinearScaleComponent> Scales { get; } = new BaseChangeableList<LinearScaleComponent>();

        internal override void Draw(Graphics g, Rectangle bounds, ColorScheme scheme)
        {
            var area = ModelArea(bounds, out float scale);
            var bar = new RectangleF(area.X + 100f * scale, area.Y + 15f * scale, 50f * scale, 170f * scale);
            var linear = Scales.FirstOrDefault();
            if (linear != null)
            {
                float filled = bar.Height * linear.Percent;
                using (var brush = new SolidBrush(scheme.Color.IsEmpty ? Color.SteelBlue : scheme.Color))
                    g.FillRectangle(brush, bar.X, bar.Bottom - filled, bar.Width, filled);
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(4f, 18f * scale), FontStyle.Bold))
                using (var brush = linear.AppearanceTickmarkText.TextBrush.CreateBrush())
                {
                    string text = FormatValue(linear.Value);
                    var size = g.MeasureString(text, font);
                    g.DrawString(text, font, brush, area.X + (area.Width - size.Width) / 2f, bar.Bottom + 5f * scale);
                    using (var small = new Font(FontFamily.GenericSansSerif, Math.Max(4f, 9f * scale)))
                    {
                        g.DrawString(FormatValue(linear.MaxValue), small, brush, bar.Right + 5f * scale, bar.Y);
                        g.DrawString(FormatValue(linear.MinValue), small, brush, bar.Right + 5f * scale, bar.Bottom - 12f * scale);
                    }
                }
            }
            using (var pen = new Pen(Color.DimGray, Math.Max(1f, 2f * scale)))
                g.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
            DrawLabels(g, bounds, scheme);
        }
    }
}
