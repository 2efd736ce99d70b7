// Stand-in for DevExpress.XtraBars.BarItem: a command shown in bars and menus as WinForms ToolStrip items.
// Caption, visibility, enabled state and glyph changes reach every strip item made for it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        private string caption;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private bool enabled = true;
        private Image glyph;
        private readonly List<ToolStripItem> stripItems = new List<ToolStripItem>();

        public string Caption
        {
            get { return caption; }
            set { caption = value; UpdateStripItems(); }
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Guid CategoryGuid { get; set; }
        public BorderStyles Border { get; set; }
        public BarManager Manager { get; set; }
        public string Hint { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        /// <summary>The key combination of the item, shown beside its caption in menus.</summary>
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
        /// <summary>Text shown as the shortcut instead of the keys' names.</summary>
        public string ShortcutKeyDisplayString { get; set; }

        private int updateCount;

        /// <summary>Changes between BeginUpdate and EndUpdate reach the shown items once, at EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                UpdateStripItems();
        }

        /// <summary>Shows the item's current state again.</summary>
        public void Refresh()
        {
            UpdateStripItems();
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; UpdateStripItems(); }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateStripItems(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; UpdateStripItems(); }
        }

        /// <summary>Where the item is placed (bars, menus, sub-items), in the order placed.</summary>
        internal readonly LinksInfo LinkInfos;

        public BarItem()
        {
            LinkInfos = new LinksInfo(this);
        }

        public BarItemPaintStyle PaintStyle { get; set; }
        public bool AllowRightClickInMenu { get; set; } = true;

        public BarItemLinkCollection Links => new BarItemLinkCollection(LinkInfos);

        public event ItemClickEventHandler ItemClick;

        /// <summary>Does what a click does: raises ItemClick (only while the item is enabled).</summary>
        public void PerformClick()
        {
            if (enabled)
                OnClick(null);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        internal bool IsShown => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>Makes the WinForms item that shows this bar item in a menu (true) or a tool bar (false).</summary>
        internal ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
        {
            var stripItem = CreateStripItemCore(inMenu);
            stripItem.Click += delegate { if (enabled) OnClick(link); };
            stripItems.Add(stripItem);
            stripItem.Disposed += delegate { stripItems.Remove(stripItem); };
            UpdateStripItem(stripItem);
            if (link != null)
            {
                link.StripItems.Add(stripItem);
                stripItem.Disposed += delegate { link.StripItems.Remove(stripItem); };
                if (!link.Visible)
                    stripItem.Visible = false;
            }
            return stripItem;
        }

        protected virtual ToolStripItem CreateStripItemCore(bool inMenu)
        {
            return inMenu ? new ToolStripMenuItem() : new ToolStripButton();
        }

        protected void UpdateStripItems()
        {
            if (updateCount > 0)
                return;
            foreach (var stripItem in stripItems.ToArray())
                UpdateStripItem(stripItem);
        }

        protected virtual void UpdateStripItem(ToolStripItem stripItem)
        {
            stripItem.Text = caption;
            stripItem.ToolTipText = Hint;
            stripItem.Image = glyph ?? ImageOptions.Image ?? ImageFromManager();
            stripItem.Enabled = enabled;
            stripItem.Visible = IsShown;
            var menuItem = stripItem as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.ShortcutKeyDisplayString = ShortcutKeyDisplayString ?? (ItemShortcut.IsExist ? ItemShortcut.ToString() : null);
        }

        private Image ImageFromManager()
        {
            var images = Manager?.Images as DevExpress.Utils.ImageCollection;
            int index = ImageIndex >= 0 ? ImageIndex : ImageOptions.ImageIndex;
            return images != null && index >= 0 && index < images.Images.Count ? images.Images[index] : null;
        }
    }
}
