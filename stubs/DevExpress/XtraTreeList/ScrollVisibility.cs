// Stand-in for DevExpress (ScrollVisibility): when a tree list shows a scroll bar.
namespace DevExpress.XtraTreeList
{
    public enum ScrollVisibility
    {
        Never,
        Always,
        Auto
    }
}
