// Stand-in for DevExpress.XtraBars.BarButtonItem: a plain command item.
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }

        public bool CloseSubMenuOnClick { get; set; } = true;
        public System.Drawing.Image GlyphDisabled { get; set; }

        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            manager?.Items.Add(this);
        }
    }
}
