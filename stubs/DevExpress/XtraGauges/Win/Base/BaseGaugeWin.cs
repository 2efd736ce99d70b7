// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;

namespace DevExpress.XtraGauges.Win.Base
{
    /// <summary>
    /// Common part of the gauges: name, labels, and plain drawing in a 250 x 250 model area scaled
    /// into the control. A change to any element repaints the owning control.
    /// </summary>
    public abstract class BaseGaugeWin : IGauge
    {
        protected BaseGaugeWin(string name)
        {
            Name = name;
            Labels.CollectionChanged += (s, e) =>
            {
                Hook(Labels);
                OnChanged();
            };
        }

        public string Name { get; set; }
        public BaseChangeableList<LabelComponent> Labels { get; } = new BaseChangeableList<LabelComponent>();

        internal GaugeControl Owner { get; set; }

        public void AddGaugeElement(object element)
        {
            if (element is LabelComponent label)
                Labels.Add(label);
        }

        protected void Hook<T>(IEnumerable<T> elements) where T : BaseElement
        {
            foreach (var element in elements)
                element.Changed = OnChanged;
        }

        protected void OnChanged()
        {
            Owner?.Invalidate();
        }

        /// <summary>Draws the gauge into bounds.</summary>
        internal abstract void Draw(Graphics g, Rectangle bounds, ColorScheme scheme);

        /// <summary>The model area (250 x 250) placed centred in bounds, and its scale factor.</summary>
        protected static RectangleF ModelArea(Rectangle bounds, out float scale)
        {
            scale = Math.Max(0.01f, Math.Min(bounds.Width, bounds.Height) / 250f);
            float size = 250f * scale;
            return new RectangleF(bounds.X + (bounds.Width - size) / 2f, bounds.Y + (bounds.Height - size) / 2f, size, size);
        }

        protected static string FormatValue(float value)
        {
            return value.ToString("0.##", CultureInfo.CurrentCulture);
        }

        protected void DrawLabels(Graphics g, Rectangle bounds, ColorScheme scheme)
        {
            var area = ModelArea(bounds, out float scale);
            foreach (var label in Labels)
            {
                if (string.IsNullOrEmpty(label.Text))
                    continue;
                var font = label.AppearanceText.Font ?? SystemFonts.DefaultFont;
                using (var scaled = new Font(font.FontFamily, Math.Max(4f, font.Size * scale), font.Style))
                using (var brush = label.UseColorScheme && !scheme.Color.IsEmpty ? new SolidBrush(scheme.Color) : label.AppearanceText.TextBrush.CreateBrush())
                {
                    var size = g.MeasureString(label.Text, scaled);
                    float x = area.X + label.Position.X * scale - size.Width / 2f;
                    float y = area.Y + label.Position.Y * scale - size.Height / 2f;
                    g.DrawString(label.Text, scaled, brush, x, y);
                }
            }
        }
    }
}
