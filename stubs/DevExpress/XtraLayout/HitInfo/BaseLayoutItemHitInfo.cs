// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout.HitInfo
{
    /// <summary>What lies under a point of a layout control.</summary>
    public class BaseLayoutItemHitInfo
    {
        public BaseLayoutItemHitInfo(BaseLayoutItem item, LayoutItemHitTest hitType)
        {
            Item = item;
            HitType = hitType;
        }

        public BaseLayoutItem Item { get; }
        public LayoutItemHitTest HitType { get; }
        public bool IsGroup => Item is LayoutControlGroup;
    }
}
