// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;

namespace DevExpress.XtraGauges.Win.Gauges.Digital
{
    /// <summary>Digital display: its text drawn right-aligned in DigitCount places.</summary>
    public class DigitalGauge : BaseGaugeWin
    {
        private string text = string.Empty;
        private DigitalGaugeDisplayMode displayMode;
        private int digitCount = 6;

        public DigitalGauge()
            : this("digitalGauge")
        {
        }

        public DigitalGauge(string name)
            : base(name)
        {
        }

        public string Text
        {
            get => text;
            set
            {
                text = value ?? string.Empty;
                OnChanged();
            }
        }

        public DigitalGaugeDisplayMode DisplayMode
        {
            get => displayMode;
            set
            {
                displayMode = value;
                OnChanged();
            }
        }

        public int DigitCount
        {
            get => digitCount;
            set
            {
                digitCount = value;
                OnChanged();
            }
        }

        internal override void Draw(Graphics g, Rectangle bounds, ColorScheme scheme)
        {
            var area = ModelArea(bounds, out float scale);
            var panel = new RectangleF(area.X + 5f * scale, area.Y + 85f * scale, 240f * scale, 80f * scale);
            using (var back = new SolidBrush(Color.FromArgb(30, 30, 30)))
                g.FillRectangle(back, panel);
            string shown = text.Length > digitCount && digitCount > 0 ? text.Substring(text.Length - digitCount) : text.PadLeft(Math.Max(0, digitCount));
            using (var font = new Font(FontFamily.GenericMonospace, Math.Max(4f, 30f * scale), FontStyle.Bold))
            using (var brush = new SolidBrush(scheme.Color.IsEmpty ? Color.LimeGreen : scheme.Color))
            {
                var size = g.MeasureString(shown, font);
                g.DrawString(shown, font, brush, panel.Right - size.Width, panel.Y + (panel.Height - size.Height) / 2f);
            }
            DrawLabels(g, bounds, scheme);
        }
    }
}
