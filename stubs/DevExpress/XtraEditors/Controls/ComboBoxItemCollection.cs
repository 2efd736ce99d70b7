// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Items of a combo box editor; tells its owner when the list changes.</summary>
    public class ComboBoxItemCollection : Collection<object>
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

        public void AddRange(System.Collections.ICollection items)
        {
            foreach (var item in items)
                Items.Add(item);
            if (updateLevel == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, object item)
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
