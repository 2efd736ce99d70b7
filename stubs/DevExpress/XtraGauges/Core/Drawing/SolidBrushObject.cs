// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraGauges.Core.Drawing
{
    public class SolidBrushObject : BrushObject
    {
        public SolidBrushObject(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override Color PrimaryColor => Color;
    }
}
