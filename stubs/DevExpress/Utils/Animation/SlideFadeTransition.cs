// Stand-in for DevExpress.Utils.Animation.SlideFadeTransition (a plain replacement over Windows Forms): a slide, not played.
namespace DevExpress.Utils.Animation
{
    public class SlideFadeTransition : BaseTransition
    {
    }
}
