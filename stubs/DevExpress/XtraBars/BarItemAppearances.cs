// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    /// <summary>The looks of a bar item in its states; the stand-in draws items with Normal.</summary>
    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }
}
