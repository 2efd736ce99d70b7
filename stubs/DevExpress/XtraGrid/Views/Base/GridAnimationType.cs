// Stand-in for DevExpress (GridAnimationType): how a grid animates its cells (the stand-in does not animate).
namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridAnimationType
    {
        Default,
        AnimateAllContent,
        AnimateFocusedItem,
        NeverAnimate
    }
}
