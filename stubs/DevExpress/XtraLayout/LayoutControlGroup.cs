// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>Group of layout items (the root of a layout control is one).</summary>
    public class LayoutControlGroup : LayoutGroup
    {
        /// <summary>Blend the group's border colour with the skin (kept as a setting).</summary>
        public bool AllowBorderColorBlending { get; set; }

        /// <summary>Whether the user may customize the group's items (kept as a setting).</summary>
        public bool AllowCustomizeChildren { get; set; } = true;

        /// <summary>Look of the group's caption and border.</summary>
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();

        public LayoutControlGroup()
        {
            Items = new LayoutItemCollection(this);
        }

        public LayoutItemCollection Items { get; }

        /// <summary>The image shown beside the group's caption.</summary>
        public LayoutItemImageOptions CaptionImageOptions { get; } = new LayoutItemImageOptions();
        /// <summary>Rows and columns when the group is laid out as a table.</summary>
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();
        /// <summary>Where the group stands in a table-layout parent.</summary>
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
        public LayoutType DefaultLayoutType { get; set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;

        private bool enabled = true;

        /// <summary>False disables the controls of every item in the group (and in its sub-groups).</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (var item in Items)
                {
                    if (item is LayoutControlItem controlItem && controlItem.Control != null)
                        controlItem.Control.Enabled = value;
                    else if (item is LayoutControlGroup group)
                        group.Enabled = value;
                }
            }
        }

        /// <summary>Smallest size holding the group: the size set, or else the extent of its items.</summary>
        public new Size MinSize
        {
            get
            {
                if (base.MinSize != Size.Empty)
                    return base.MinSize;
                return new Size(Items.Select(i => i.Location.X + i.Width).DefaultIfEmpty(0).Max(), Items.Select(i => i.Location.Y + i.Height).DefaultIfEmpty(0).Max());
            }
            set { base.MinSize = value; }
        }

        /// <summary>The selected items of this group, in item order.</summary>
        public List<BaseLayoutItem> SelectedItems => Items.Where(i => i.Selected).ToList();

        public void Clear()
        {
            Items.Clear();
        }

        public override void ClearSelection()
        {
            foreach (var item in Items)
            {
                item.Selected = false;
                (item as LayoutGroup)?.ClearSelection();
            }
        }

        public void BeginUpdate()
        {
            Owner?.BeginUpdate();
        }

        public void EndUpdate()
        {
            Owner?.EndUpdate();
        }

        /// <summary>Where the items stand inside the group (its border, caption and padding; the root's at its corner): an
        /// item's location is relative to it, as the designer writes it. The same margin is kept right and below.</summary>
        internal Point ContentOrigin => Owner != null && Owner.Root == this ? Point.Empty
            : GroupBordersVisible ? new Point(3 + Padding.Left, (TextVisible ? 21 : 3) + Padding.Top) : new Point(Padding.Left, Padding.Top);

        /// <summary>Height of the room the items have inside the group.</summary>
        private int ContentHeight => Height - ContentOrigin.Y - ContentOrigin.X;

        /// <summary>Adds a control with a caption below the group's last item, as wide as the group.</summary>
        public LayoutControlItem AddItem(string text, System.Windows.Forms.Control control)
        {
            var item = new LayoutControlItem { Text = text, Name = control.Name };
            AddBelow(item, Math.Max(control.Height, 24) + item.Padding.Top + item.Padding.Bottom);
            item.Control = control;
            return item;
        }

        /// <summary>Adds an item (with its control) below the group's last item, as wide as the group.</summary>
        public BaseLayoutItem Add(BaseLayoutItem item)
        {
            int height = (item as LayoutControlItem)?.Control?.Height ?? 24;
            AddBelow(item, Math.Max(height, 24) + item.Padding.Top + item.Padding.Bottom);
            return item;
        }

        /// <summary>Adds an empty item (its control set later) below the group's last item.</summary>
        public LayoutControlItem AddItem()
        {
            var item = new LayoutControlItem();
            AddBelow(item, 24 + item.Padding.Top + item.Padding.Bottom);
            return item;
        }

        /// <summary>Adds a given group below the group's last item.</summary>
        public LayoutControlGroup AddGroup(LayoutControlGroup group)
        {
            AddBelow(group, Math.Max(group.Height, 24));
            return group;
        }

        /// <summary>Whether a double click on the caption expands or collapses the group.</summary>
        public bool ExpandOnDoubleClick { get; set; }

        /// <summary>Where the custom header buttons stand relative to the caption.</summary>
        public DevExpress.Utils.GroupElementLocation HeaderButtonsLocation { get; set; }

        /// <summary>Custom buttons shown in the group's caption.</summary>
        public System.Collections.Generic.List<DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl> CustomHeaderButtons { get; } = new System.Collections.Generic.List<DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl>();

        /// <summary>A custom header button was pressed (the sender is the group).</summary>
        public event DevExpress.XtraBars.Docking2010.BaseButtonEventHandler CustomButtonClick;

        /// <summary>Presses a custom header button: raises CustomButtonClick with the group as sender.</summary>
        public void PerformCustomButtonClick(DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl button)
        {
            CustomButtonClick?.Invoke(this, new DevExpress.XtraBars.Docking2010.BaseButtonEventArgs(button));
        }

        /// <summary>Adds an empty sub-group below the group's last item.</summary>
        public LayoutControlGroup AddGroup(string text)
        {
            var group = new LayoutControlGroup { Text = text, TextVisible = true };
            AddBelow(group, 24);
            return group;
        }

        private void AddBelow(BaseLayoutItem item, int height)
        {
            int top = Items.Count == 0 ? 0 : Items.Max(i => i.Location.Y + i.Height);
            item.Location = new Point(0, top);
            item.Size = new Size(Math.Max(Width - 2 * ContentOrigin.X, 100), height);
            Items.Add(item);
            Grow(top + height - ContentHeight);
        }

        /// <summary>Makes the group taller by delta and moves the items below it down (up to the root).</summary>
        internal void Grow(int delta)
        {
            if (delta <= 0)
                return;
            int oldBottom = Location.Y + Height;
            Size = new Size(Width, Height + delta);
            var parent = Parent;
            if (parent == null)
                return;
            foreach (var sibling in parent.Items.Where(i => i != this && i.Location.Y >= oldBottom).ToList())
                sibling.Location = new Point(sibling.Location.X, sibling.Location.Y + delta);
            parent.Grow(Location.Y + Height - parent.ContentHeight);
        }

        /// <summary>In flow mode lays the items out left to right, wrapping at the group's width.</summary>
        public void BestFit()
        {
            if (LayoutMode != LayoutMode.Flow)
                return;
            int x = 0, y = 0, rowHeight = 0;
            foreach (var item in Items)
            {
                if (x > 0 && x + item.Width > Width - 2 * ContentOrigin.X)
                {
                    x = 0;
                    y += rowHeight;
                    rowHeight = 0;
                }
                item.Location = new Point(x, y);
                x += item.Width;
                rowHeight = Math.Max(rowHeight, item.Height);
            }
            Grow(y + rowHeight - ContentHeight);
        }
    }
}
