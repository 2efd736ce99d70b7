// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout.HitInfo
{
    public enum LayoutItemHitTest
    {
        None,
        Item,
        TextArea,
        ControlsArea
    }
}
