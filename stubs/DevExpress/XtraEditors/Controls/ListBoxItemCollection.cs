// Stand-in for DevExpress.XtraEditors.Controls.ListBoxItemCollection (a plain replacement over Windows Forms): the items
// of a list box; an item is found by itself or by its value. A checked combo box's item list converts to it.
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class ListBoxItemCollection
    {
        private readonly IList<CheckedListBoxItem> items;

        public ListBoxItemCollection(IList<CheckedListBoxItem> items)
        {
            this.items = items;
        }

        public static explicit operator ListBoxItemCollection(List<CheckedListBoxItem> items)
        {
            return new ListBoxItemCollection(items);
        }

        public int Count => items.Count;

        public bool Contains(object item)
        {
            return IndexOf(item) >= 0;
        }

        /// <summary>The index of the item, or of the first item whose value equals the given one; -1 when none.</summary>
        public int IndexOf(object item)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (ReferenceEquals(items[i], item) || Equals(items[i]?.Value, item))
                    return i;
            }
            return -1;
        }
    }
}
