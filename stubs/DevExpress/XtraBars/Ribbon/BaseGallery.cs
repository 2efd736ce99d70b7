// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// A gallery: groups of items, of which (in SingleCheck mode) one is checked. Checking an item
    /// raises ItemCheckedChanged; the control that shows the gallery listens to Changed and MakeVisible.
    /// </summary>
    public class BaseGallery
    {
        private bool checking;

        public BaseGallery()
        {
            Groups = new GalleryItemGroupCollection(this);
        }

        public GalleryItemGroupCollection Groups { get; }

        public GalleryAppearances Appearance { get; } = new GalleryAppearances();

        public object Tag { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public bool AllowAllUp { get; set; } = true;
        public CheckDrawMode CheckDrawMode { get; set; }
        public bool DrawImageBackground { get; set; } = true;
        public bool FixedHoverImageSize { get; set; } = true;
        public bool FixedImageSize { get; set; } = true;
        public ItemCheckMode ItemCheckMode { get; set; }
        public bool ShowGroupCaption { get; set; } = true;
        public bool ShowItemText { get; set; }

        public event GalleryItemEventHandler ItemCheckedChanged;

        /// <summary>Raised when groups are added or removed.</summary>
        public event EventHandler Changed;

        /// <summary>Raised when an item asks to be scrolled into view.</summary>
        public event GalleryItemEventHandler ItemMadeVisible;

        public List<GalleryItem> GetAllItems()
        {
            return Groups.SelectMany(g => g.Items).ToList();
        }

        public GalleryItem GetItemByValue(object value)
        {
            return GetAllItems().FirstOrDefault(i => Equals(i.Value, value));
        }

        public GalleryItem GetCheckedItem()
        {
            return GetAllItems().FirstOrDefault(i => i.Checked);
        }

        internal void OnItemCheckedChanged(GalleryItem item)
        {
            if (checking)
                return;
            checking = true;
            try
            {
                // In single-check mode checking one item unchecks the others; with AllowAllUp off the
                // checked item can't be unchecked by itself.
                if (ItemCheckMode == ItemCheckMode.SingleCheck || ItemCheckMode == ItemCheckMode.SingleRadio)
                {
                    if (item.Checked)
                    {
                        foreach (var other in GetAllItems())
                            if (other != item)
                                other.Checked = false;
                    }
                    else if (!AllowAllUp)
                    {
                        item.Checked = true;
                        return;
                    }
                }
            }
            finally
            {
                checking = false;
            }
            ItemCheckedChanged?.Invoke(this, new GalleryItemEventArgs(item));
        }

        internal void OnMakeVisible(GalleryItem item)
        {
            ItemMadeVisible?.Invoke(this, new GalleryItemEventArgs(item));
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
