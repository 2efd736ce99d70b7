// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGauges.Core.Model;

namespace DevExpress.XtraGauges.Win.Gauges.Linear
{
    /// <summary>The straight scale of a linear gauge.</summary>
    public class LinearScaleComponent : BaseScaleComponent
    {
        public LinearScaleComponent()
            : this("scale")
        {
        }

        public LinearScaleComponent(string name)
            : base(name)
        {
        }
    }
}
