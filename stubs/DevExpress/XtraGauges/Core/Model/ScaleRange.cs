// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraGauges.Core.Model
{
    /// <summary>A range of a scale, drawn as a band in its colour.</summary>
    public class ScaleRange : IRange
    {
        public string Name { get; set; }
        public float StartValue { get; set; }
        public float EndValue { get; set; }
        public Color Color { get; set; } = Color.Gray;
    }
}
