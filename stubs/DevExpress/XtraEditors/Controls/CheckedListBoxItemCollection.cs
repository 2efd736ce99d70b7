// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection (a plain replacement over Windows Forms):
// the items of a CheckedListBoxControl, each a CheckedListBoxItem, read over the WinForms list's own collection.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItemCollection
    {
        private readonly CheckedListBox.ObjectCollection items;

        public CheckedListBoxItemCollection(CheckedListBox.ObjectCollection items)
        {
            this.items = items;
        }

        public static implicit operator CheckedListBoxItemCollection(CheckedListBox.ObjectCollection items)
        {
            return new CheckedListBoxItemCollection(items);
        }

        public int Count => items.Count;

        public CheckedListBoxItem this[int index] => items[index] as CheckedListBoxItem;
    }
}
