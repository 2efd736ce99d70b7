// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGauges.Core.Model;

namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    /// <summary>The round scale of a circular gauge, from StartAngle to EndAngle (degrees).</summary>
    public class ArcScaleComponent : BaseScaleComponent
    {
        public ArcScaleComponent()
            : this("scale")
        {
        }

        public ArcScaleComponent(string name)
            : base(name)
        {
        }

        public float StartAngle { get; set; } = 135f;
        public float EndAngle { get; set; } = 405f;
    }
}
