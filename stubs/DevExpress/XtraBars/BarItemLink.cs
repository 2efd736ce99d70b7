// Stand-in for DevExpress.XtraBars.BarItemLink: one place where a bar item is shown.
using System.Drawing;

namespace DevExpress.XtraBars
{
    public class BarItemLink
    {
        public BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        private bool visible = true;

        /// <summary>The WinForms items made for this link.</summary>
        internal readonly System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> StripItems = new System.Collections.Generic.List<System.Windows.Forms.ToolStripItem>();

        public BarItem Item { get; }

        /// <summary>Where the link is shown on the screen (the first place it is shown; empty when it is not).</summary>
        public System.Drawing.Rectangle ScreenBounds
        {
            get
            {
                foreach (System.Windows.Forms.ToolStripItem stripItem in StripItems)
                {
                    if (stripItem.Owner != null && stripItem.Visible)
                        return stripItem.Owner.RectangleToScreen(stripItem.Bounds);
                }
                return System.Drawing.Rectangle.Empty;
            }
        }

        /// <summary>Moves the keyboard focus to the link where it is shown (its editor, for an edit item).</summary>
        public void Focus()
        {
            foreach (System.Windows.Forms.ToolStripItem stripItem in StripItems)
            {
                if (stripItem is System.Windows.Forms.ToolStripControlHost host && host.Control != null && host.Control.CanFocus)
                {
                    host.Control.Focus();
                    return;
                }
                if (stripItem.CanSelect)
                {
                    stripItem.Select();
                    return;
                }
            }
        }

        /// <summary>False hides this one placement of the item.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                foreach (var stripItem in StripItems)
                    stripItem.Visible = value && Item.IsShown;
            }
        }
        public bool BeginGroup { get; set; }

        /// <summary>Marks the link as recently used (menus here always show every link).</summary>
        public bool MostRecentlyUsed { get; set; } = true;

        /// <summary>The placement behind this link.</summary>
        internal LinkPersistInfo Info { get; set; }

        /// <summary>The sub-item whose list holds this link; null in a bar or pop-up menu.</summary>
        public BarItem OwnerItem => Info?.Owner?.OwnerItem;

        /// <summary>The menu the link was clicked in.</summary>
        public object LinkedObject => Info?.Owner?.Holder;
        public string Caption => Item.Caption;
        public Image Glyph => Item.Glyph;

        /// <summary>A link of the kind the item takes (button and check items: a BarBaseButtonItemLink).</summary>
        internal static BarItemLink Create(BarItem item, bool beginGroup)
        {
            return item is BarBaseButtonItem || item is BarCheckItem ? new BarBaseButtonItemLink(item, beginGroup) : new BarItemLink(item, beginGroup);
        }
    }
}
