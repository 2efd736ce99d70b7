// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGauges.Core.Base
{
    /// <summary>A point in a gauge's own coordinates (a 250 x 250 model area).</summary>
    public struct PointF2D
    {
        public PointF2D(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }
}
