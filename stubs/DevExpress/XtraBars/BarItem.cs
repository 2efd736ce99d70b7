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

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; UpdateStripItems(); }
        }

        public bool Enabled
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
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
        }

        protected void UpdateStripItems()
        {
            foreach (var stripItem in stripItems.ToArray())
                UpdateStripItem(stripItem);
        }

        protected virtual void UpdateStripItem(ToolStripItem stripItem)
        {
            stripItem.Text = caption;
            stripItem.Image = glyph ?? ImageFromManager();
            stripItem.Enabled = enabled;
            stripItem.Visible = IsShown;
        }

        private Image ImageFromManager()
        {
            var images = Manager?.Images as DevExpress.Utils.ImageCollection;
            return images != null && ImageIndex >= 0 && ImageIndex < images.Images.Count ? images.Images[ImageIndex] : null;
        }
    }
}
