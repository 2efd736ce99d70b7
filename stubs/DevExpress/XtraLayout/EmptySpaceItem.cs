// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>Layout item that only takes up space.</summary>
    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }

        public EmptySpaceItem(LayoutControlGroup parent)
            : this()
        {
            Parent = parent;
        }

        public LayoutItemImageOptions ImageOptions { get; } = new LayoutItemImageOptions();

        public System.Drawing.Image Image { get; set; }

        public System.Drawing.ContentAlignment ImageAlignment { get; set; }
    }
}
