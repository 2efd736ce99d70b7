// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGauges.Core.Model
{
    public enum DigitalGaugeDisplayMode
    {
        SevenSegment,
        FourteenSegment,
        Matrix5x8,
        Matrix8x14
    }
}
