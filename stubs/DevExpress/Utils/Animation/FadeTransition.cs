// Stand-in for DevExpress.Utils.Animation.FadeTransition (a plain replacement over Windows Forms): a fade, not played.
namespace DevExpress.Utils.Animation
{
    public class FadeTransition : BaseTransition
    {
    }
}
