// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGauges.Base
{
    /// <summary>A gauge inside a gauge control.</summary>
    public interface IGauge
    {
        string Name { get; set; }

        /// <summary>Adds an element (such as a label) to the gauge.</summary>
        void AddGaugeElement(object element);
    }
}
