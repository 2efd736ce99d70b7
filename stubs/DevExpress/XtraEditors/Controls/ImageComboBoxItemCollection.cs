// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Items of an image combo box; tells its owner when the list changes.</summary>
    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        public event EventHandler CollectionChanged;

        private int updateLevel;

        /// <summary>Holds change notices back until EndUpdate (one notice then).</summary>
        public void BeginUpdate()
        {
            updateLevel++;
        }

        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
                CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Add(string description, object value, int imageIndex)
        {
            Add(new ImageComboBoxItem(description, value, imageIndex));
        }

        public void AddRange(ImageComboBoxItem[] items)
        {
            foreach (var item in items)
                Items.Add(item);
            if (updateLevel == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The first item standing for the value, or null.</summary>
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (var item in this)
                if (Equals(item.Value, value))
                    return item;
            return null;
        }

        protected override void InsertItem(int index, ImageComboBoxItem item)
        {
            base.InsertItem(index, item);
            if (updateLevel == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            if (updateLevel == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (updateLevel == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
