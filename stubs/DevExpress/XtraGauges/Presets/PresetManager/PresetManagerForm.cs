// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;

namespace DevExpress.XtraGauges.Presets.PresetManager
{
    /// <summary>
    /// Dialog offering a few plain ready-made gauges (round, straight, digital). After OK,
    /// TargetPreset holds the chosen gauge's layout, to be loaded into a gauge control.
    /// </summary>
    public class PresetManagerForm : Form
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public PresetManagerForm(GaugeControl target)
        {
            Target = target;
            Text = "Presets";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 200);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(list);
            Controls.Add(buttons);
            list.Items.AddRange(new object[] { "Circular", "Linear", "Digital" });
            list.SelectedIndex = 0;
            list.DoubleClick += (s, e) =>
            {
                DialogResult = DialogResult.OK;
            };
        }

        public GaugeControl Target { get; }

        /// <summary>Index of the preset chosen in the list.</summary>
        public int SelectedIndex
        {
            get => list.SelectedIndex;
            set => list.SelectedIndex = value;
        }

        public GaugePreset TargetPreset => CreatePreset(list.SelectedIndex);

        /// <summary>Builds the preset at index: its gauge saved as a layout.</summary>
        public static GaugePreset CreatePreset(int index)
        {
            using (var control = new GaugeControl())
            {
                string name;
                switch (index)
                {
                    case 1:
                        name = "Linear";
                        var linear = new LinearGauge("linearGauge1");
                        var linearScale = new LinearScaleComponent("scale1");
                        AddRanges(linearScale);
                        linear.Scales.Add(linearScale);
                        control.Gauges.Add(linear);
                        break;
                    case 2:
                        name = "Digital";
                        control.Gauges.Add(new DigitalGauge("digitalGauge1") { Text = "0", DigitCount = 6 });
                        break;
                    default:
                        name = "Circular";
                        var circular = control.AddCircularGauge();
                        circular.AddDefaultElements();
                        AddRanges(circular.Scales[0]);
                        break;
                }
                using (var stream = new MemoryStream())
                {
                    control.SaveLayoutToStream(stream);
                    return new GaugePreset { Name = name, LayoutInfo = stream.ToArray() };
                }
            }
        }

        private static void AddRanges(BaseScaleComponent scale)
        {
            scale.AppearanceTickmarkText.TextBrush = new SolidBrushObject(Color.Black);
            float third = (scale.MaxValue - scale.MinValue) / 3f;
            scale.Ranges.Add(new ScaleRange { Name = "range1", StartValue = scale.MinValue, EndValue = scale.MinValue + third, Color = Color.LimeGreen });
            scale.Ranges.Add(new ScaleRange { Name = "range2", StartValue = scale.MinValue + third, EndValue = scale.MinValue + 2 * third, Color = Color.Gold });
            scale.Ranges.Add(new ScaleRange { Name = "range3", StartValue = scale.MinValue + 2 * third, EndValue = scale.MaxValue, Color = Color.Red });
        }
    }
}
