// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;

namespace DevExpress.XtraGauges.Win
{
    /// <summary>
    /// Control holding gauges. The gauges share the control's area and are drawn plainly (dial,
    /// bar, digits or lamps with their values as text). The layout (gauges and all their elements)
    /// and the style (colours) are saved to and restored from XML streams.
    /// </summary>
    public class GaugeControl : GaugeControlBase
    {
        public GaugeControl()
        {
            Gauges.CollectionChanged += (s, e) =>
            {
                foreach (var gauge in Gauges.OfType<BaseGaugeWin>())
                    gauge.Owner = this;
                Invalidate();
            };
            ColorScheme.Changed += (s, e) => Invalidate();
        }

        public BaseChangeableList<IGauge> Gauges { get; } = new BaseChangeableList<IGauge>();
        public ColorScheme ColorScheme { get; } = new ColorScheme();

        public CircularGauge AddCircularGauge()
        {
            var gauge = new CircularGauge("circularGauge" + (Gauges.Count + 1));
            Gauges.Add(gauge);
            return gauge;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bounds = ClientRectangle;
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            foreach (var gauge in Gauges.OfType<BaseGaugeWin>())
                gauge.Draw(e.Graphics, bounds, ColorScheme);
        }

        public void SaveLayoutToStream(Stream stream)
        {
            GaugeLayoutSerializer.SaveLayout(this, stream);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            GaugeLayoutSerializer.RestoreLayout(this, stream);
        }

        public void SaveStyleToStream(Stream stream)
        {
            GaugeLayoutSerializer.SaveStyle(this, stream);
        }

        public void RestoreStyleFromStream(Stream stream)
        {
            GaugeLayoutSerializer.RestoreStyle(this, stream);
        }
    }
}
