// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraGauges.Core.Drawing
{
    /// <summary>A brush description a gauge element paints with.</summary>
    public abstract class BrushObject
    {
        /// <summary>The main colour of the brush.</summary>
        public abstract Color PrimaryColor { get; }

        public Brush CreateBrush()
        {
            return new SolidBrush(PrimaryColor);
        }
    }
}
