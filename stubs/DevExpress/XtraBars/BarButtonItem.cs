// Stand-in for DevExpress.XtraBars.BarButtonItem: a plain command item.
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }

        public bool CloseSubMenuOnClick { get; set; } = true;

        /// <summary>Raised when the item is pressed (the mouse button goes down on it), before ItemClick.</summary>
        public event ItemClickEventHandler ItemPress;

        protected override System.Windows.Forms.ToolStripItem CreateStripItemCore(bool inMenu)
        {
            var stripItem = base.CreateStripItemCore(inMenu);
            stripItem.MouseDown += delegate { if (Enabled) ItemPress?.Invoke(this, new ItemClickEventArgs(this, null)); };
            return stripItem;
        }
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
