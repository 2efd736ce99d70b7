// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Globalization;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;

namespace DevExpress.XtraGauges.Win.Gauges.State
{
    /// <summary>State gauge: each indicator drawn as a lamp whose colour follows its state index, with the index as text.</summary>
    public class StateIndicatorGauge : BaseGaugeWin
    {
        private static readonly Color[] StateColors = { Color.Gray, Color.LimeGreen, Color.Gold, Color.Red, Color.DodgerBlue };

        public StateIndicatorGauge()
            : this("stateIndicatorGauge")
        {
        }

        public StateIndicatorGauge(string name)
            : base(name)
        {
            Indicators.CollectionChanged += (s, e) =>
            {
                Hook(Indicators);
                OnChanged();
            };
        }

        public BaseChangeableList<StateIndicatorComponent> Indicators { get; } = new BaseChangeableList<StateIndicatorComponent>();

        internal override void Draw(Graphics g, Rectangle bounds, ColorScheme scheme)
        {
            var area = ModelArea(bounds, out float scale);
            int count = Math.Max(1, Indicators.Count);
            float size = Math.Min(200f, 230f / count) * scale;
            for (int i = 0; i < Indicators.Count; i++)
            {
                var indicator = Indicators[i];
                var lamp = new RectangleF(area.X + (area.Width - size) / 2f, area.Y + 10f * scale + i * size, size - 4f * scale, size - 4f * scale);
                var color = StateColors[Math.Abs(indicator.StateIndex) % StateColors.Length];
                using (var brush = new SolidBrush(color))
                    g.FillEllipse(brush, lamp);
                g.DrawEllipse(Pens.DimGray, lamp);
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(4f, size / 5f), FontStyle.Bold))
                {
                    string text = indicator.StateIndex.ToString(CultureInfo.CurrentCulture);
                    var textSize = g.MeasureString(text, font);
                    g.DrawString(text, font, Brushes.Black, lamp.X + (lamp.Width - textSize.Width) / 2f, lamp.Y + (lamp.Height - textSize.Height) / 2f);
                }
            }
            DrawLabels(g, bounds, scheme);
        }
    }
}
