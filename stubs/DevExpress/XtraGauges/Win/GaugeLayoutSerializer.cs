// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;

namespace DevExpress.XtraGauges.Win
{
    /// <summary>Writes and reads a gauge control's gauges (layout) and colours (style) as XML.</summary>
    internal static class GaugeLayoutSerializer
    {
        private static readonly CultureInfo C = CultureInfo.InvariantCulture;

        public static void SaveLayout(GaugeControl control, Stream stream)
        {
            var root = new XElement("Gauges");
            foreach (var gauge in control.Gauges)
                root.Add(SaveGauge(gauge));
            new XDocument(root).Save(stream);
        }

        public static void RestoreLayout(GaugeControl control, Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            control.Gauges.Clear();
            if (root == null)
                return;
            foreach (var e in root.Elements("Gauge"))
            {
                var gauge = LoadGauge(e);
                if (gauge != null)
                    control.Gauges.Add(gauge);
            }
        }

        public static void SaveStyle(GaugeControl control, Stream stream)
        {
            var root = new XElement("Style", new XAttribute("ColorScheme", control.ColorScheme.Color.ToArgb().ToString(C)),
                new XAttribute("ColorSchemeEmpty", control.ColorScheme.Color.IsEmpty));
            foreach (var gauge in control.Gauges)
            {
                var g = new XElement("Gauge");
                foreach (var scale in ScalesOf(gauge))
                    g.Add(new XElement("Scale", new XAttribute("TextColor", ColorOf(scale.AppearanceTickmarkText.TextBrush).ToArgb().ToString(C))));
                root.Add(g);
            }
            new XDocument(root).Save(stream);
        }

        public static void RestoreStyle(GaugeControl control, Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            if (root == null)
                return;
            control.ColorScheme.Color = (bool)root.Attribute("ColorSchemeEmpty") ? Color.Empty : Color.FromArgb(int.Parse((string)root.Attribute("ColorScheme"), C));
            var styles = root.Elements("Gauge").ToList();
            for (int i = 0; i < styles.Count && i < control.Gauges.Count; i++)
            {
                var scales = ScalesOf(control.Gauges[i]).ToList();
                var scaleStyles = styles[i].Elements("Scale").ToList();
                for (int j = 0; j < scales.Count && j < scaleStyles.Count; j++)
                    scales[j].AppearanceTickmarkText.TextBrush = new SolidBrushObject(Color.FromArgb(int.Parse((string)scaleStyles[j].Attribute("TextColor"), C)));
            }
        }

        private static BaseScaleComponent[] ScalesOf(IGauge gauge)
        {
            if (gauge is CircularGauge circular)
                return circular.Scales.Cast<BaseScaleComponent>().ToArray();
            if (gauge is LinearGauge linear)
                return linear.Scales.Cast<BaseScaleComponent>().ToArray();
            return new BaseScaleComponent[0];
        }

        private static Color ColorOf(BrushObject brush)
        {
            return brush?.PrimaryColor ?? Color.Black;
        }

        private static XElement SaveGauge(IGauge gauge)
        {
            var e = new XElement("Gauge", new XAttribute("Type", gauge.GetType().Name), new XAttribute("Name", gauge.Name ?? string.Empty));
            foreach (var scale in ScalesOf(gauge))
            {
                var s = new XElement("Scale",
                    new XAttribute("Name", scale.Name ?? string.Empty),
                    new XAttribute("Min", scale.MinValue.ToString("R", C)),
                    new XAttribute("Max", scale.MaxValue.ToString("R", C)),
                    new XAttribute("Value", scale.Value.ToString("R", C)),
                    new XAttribute("Major", scale.MajorTickCount),
                    new XAttribute("Minor", scale.MinorTickCount));
                foreach (var range in scale.Ranges)
                {
                    s.Add(new XElement("Range",
                        new XAttribute("Start", range.StartValue.ToString("R", C)),
                        new XAttribute("End", range.EndValue.ToString("R", C)),
                        new XAttribute("Color", (range is ScaleRange r ? r.Color : Color.Gray).ToArgb().ToString(C))));
                }
                e.Add(s);
            }
            if (gauge is DigitalGauge digital)
            {
                e.Add(new XAttribute("Text", digital.Text), new XAttribute("DisplayMode", digital.DisplayMode), new XAttribute("DigitCount", digital.DigitCount));
            }
            if (gauge is StateIndicatorGauge state)
            {
                foreach (var indicator in state.Indicators)
                    e.Add(new XElement("Indicator", new XAttribute("Name", indicator.Name ?? string.Empty), new XAttribute("Kind", indicator.Kind ?? string.Empty), new XAttribute("State", indicator.StateIndex)));
            }
            if (gauge is BaseGaugeWin win)
            {
                foreach (var label in win.Labels)
                {
                    var font = label.AppearanceText.Font;
                    e.Add(new XElement("Label",
                        new XAttribute("Name", label.Name ?? string.Empty),
                        new XAttribute("Text", label.Text ?? string.Empty),
                        new XAttribute("X", label.Position.X.ToString("R", C)),
                        new XAttribute("Y", label.Position.Y.ToString("R", C)),
                        new XAttribute("UseColorScheme", label.UseColorScheme),
                        new XAttribute("Color", ColorOf(label.AppearanceText.TextBrush).ToArgb().ToString(C)),
                        new XAttribute("FontName", font.FontFamily.Name),
                        new XAttribute("FontSize", font.Size.ToString("R", C)),
                        new XAttribute("FontStyle", font.Style)));
                }
            }
            return e;
        }

        private static IGauge LoadGauge(XElement e)
        {
            string name = (string)e.Attribute("Name");
            BaseGaugeWin gauge;
            switch ((string)e.Attribute("Type"))
            {
                case nameof(CircularGauge):
                    var circular = new CircularGauge(name);
                    foreach (var s in e.Elements("Scale"))
                        circular.Scales.Add(LoadScale(new ArcScaleComponent(), s));
                    gauge = circular;
                    break;
                case nameof(LinearGauge):
                    var linear = new LinearGauge(name);
                    foreach (var s in e.Elements("Scale"))
                        linear.Scales.Add(LoadScale(new LinearScaleComponent(), s));
                    gauge = linear;
                    break;
                case nameof(DigitalGauge):
                    gauge = new DigitalGauge(name)
                    {
                        Text = (string)e.Attribute("Text"),
                        DisplayMode = (DigitalGaugeDisplayMode)Enum.Parse(typeof(DigitalGaugeDisplayMode), (string)e.Attribute("DisplayMode")),
                        DigitCount = (int)e.Attribute("DigitCount")
                    };
                    break;
                case nameof(StateIndicatorGauge):
                    var state = new StateIndicatorGauge(name);
                    foreach (var i in e.Elements("Indicator"))
                        state.Indicators.Add(new StateIndicatorComponent((string)i.Attribute("Name")) { Kind = (string)i.Attribute("Kind"), StateIndex = (int)i.Attribute("State") });
                    gauge = state;
                    break;
                default:
                    return null;
            }
            foreach (var l in e.Elements("Label"))
            {
                var label = new LabelComponent((string)l.Attribute("Name"))
                {
                    Text = (string)l.Attribute("Text"),
                    Position = new PointF2D(float.Parse((string)l.Attribute("X"), C), float.Parse((string)l.Attribute("Y"), C)),
                    UseColorScheme = (bool)l.Attribute("UseColorScheme")
                };
                label.AppearanceText.TextBrush = new SolidBrushObject(Color.FromArgb(int.Parse((string)l.Attribute("Color"), C)));
                label.AppearanceText.Font = new Font((string)l.Attribute("FontName"), float.Parse((string)l.Attribute("FontSize"), C), (FontStyle)Enum.Parse(typeof(FontStyle), (string)l.Attribute("FontStyle")));
                gauge.Labels.Add(label);
            }
            return gauge;
        }

        private static T LoadScale<T>(T scale, XElement s) where T : BaseScaleComponent
        {
            scale.Name = (string)s.Attribute("Name");
            scale.MinValue = float.Parse((string)s.Attribute("Min"), C);
            scale.MaxValue = float.Parse((string)s.Attribute("Max"), C);
            scale.Value = float.Parse((string)s.Attribute("Value"), C);
            scale.MajorTickCount = (int)s.Attribute("Major");
            scale.MinorTickCount = (int)s.Attribute("Minor");
            foreach (var r in s.Elements("Range"))
            {
                scale.Ranges.Add(new ScaleRange
                {
                    StartValue = float.Parse((string)r.Attribute("Start"), C),
                    EndValue = float.Parse((string)r.Attribute("End"), C),
                    Color = Color.FromArgb(int.Parse((string)r.Attribute("Color"), C))
                });
            }
            return scale;
        }
    }
}
