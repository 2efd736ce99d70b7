// Stand-in for DevExpress.Utils.Animation.BaseTransition (a plain replacement over Windows Forms): the kind of
// animation a transition plays. The stand-in plays none: the control simply shows its new state.
namespace DevExpress.Utils.Animation
{
    public abstract class BaseTransition
    {
    }
}
