// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGauges.Core.Model
{
    /// <summary>A coloured band of a scale between two values.</summary>
    public interface IRange
    {
        float StartValue { get; set; }
        float EndValue { get; set; }
    }
}
