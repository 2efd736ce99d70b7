// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Linear;

namespace DevExpress.XtraGauges.Win
{
    /// <summary>Dialog choosing a gauge's style; here a style is the colour of its scale texts.</summary>
    public static class StyleChooser
    {
        private static readonly Color[] Styles = { Color.Black, Color.White, Color.DarkBlue, Color.DarkRed, Color.DarkGreen };

        public static DialogResult Show(IGauge gauge)
        {
            using (var form = new Form { Text = "Style", StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(200, 180) })
            {
                var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
                foreach (var color in Styles)
                    list.Items.Add(color.Name);
                list.SelectedIndex = 0;
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                    Apply(gauge, Styles[list.SelectedIndex]);
                return result;
            }
        }

        private static void Apply(IGauge gauge, Color color)
        {
            if (gauge is CircularGauge circular)
            {
                foreach (var scale in circular.Scales)
                    scale.AppearanceTickmarkText.TextBrush = new SolidBrushObject(color);
            }
            else if (gauge is LinearGauge linear)
            {
                foreach (var scale in linear.Scales)
                    scale.AppearanceTickmarkText.TextBrush = new SolidBrushObject(color);
            }
        }
    }
}
