// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraGauges.Core.Drawing
{
    /// <summary>How a gauge text is drawn: brush, font and spacing.</summary>
    public class BaseTextAppearance
    {
        public BrushObject TextBrush { get; set; } = new SolidBrushObject(Color.Black);
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 10f);
        public TextSpacing Spacing { get; set; }
    }
}
