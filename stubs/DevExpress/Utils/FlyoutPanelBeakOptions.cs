// Stand-in for DevExpress.Utils.FlyoutPanelBeakOptions (plain properties): where a flyout panel's beak points and
// how opaque the panel is.
namespace DevExpress.Utils
{
    public class FlyoutPanelBeakOptions
    {
        public BeakPanelBeakLocation BeakLocation { get; set; }
        public double Opacity { get; set; } = 1.0;
    }
}
