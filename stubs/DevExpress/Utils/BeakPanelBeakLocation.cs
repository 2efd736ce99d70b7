// Stand-in for DevExpress.Utils.BeakPanelBeakLocation: the side of a flyout panel its beak is on.
namespace DevExpress.Utils
{
    public enum BeakPanelBeakLocation
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }
}
