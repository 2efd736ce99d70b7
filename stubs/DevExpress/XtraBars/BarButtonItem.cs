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

        /// <summary>An item of the manager with its caption and the index of its image in the manager's Images.</summary>
        public BarButtonItem(BarManager manager, string caption, int imageIndex)
            : this(manager, caption)
        {
            ImageIndex = imageIndex;
        }

        /// <summary>Whether the caption is read as HTML (the stand-in shows it as text).</summary>
        public DevExpress.Utils.DefaultBoolean AllowHtmlText { get; set; }
    }
}
