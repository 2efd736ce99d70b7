// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection (a plain replacement over Windows Forms): the
// items of a CheckedListBoxControl, each kept in the WinForms list as a CheckedListBoxItem (a value added alone is
// wrapped in one) whose check state follows the box.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItemCollection : IEnumerable<CheckedListBoxItem>
    {
        private readonly CheckedListBox owner;

        public CheckedListBoxItemCollection(CheckedListBox owner)
        {
            this.owner = owner;
        }

        private CheckedListBox.ObjectCollection Items => ((ListBox)owner).Items as CheckedListBox.ObjectCollection;

        public int Count => Items.Count;

        public CheckedListBoxItem this[int index] => (CheckedListBoxItem)Items[index];

        private static CheckedListBoxItem Wrap(object value, CheckState checkState)
        {
            return value as CheckedListBoxItem ?? new CheckedListBoxItem(value, null, checkState, true);
        }

        public int Add(object value) => Add(value, (value as CheckedListBoxItem)?.CheckState ?? CheckState.Unchecked);

        public int Add(object value, bool isChecked) => Add(value, isChecked ? CheckState.Checked : CheckState.Unchecked);

        public int Add(object value, CheckState checkState)
        {
            CheckedListBoxItem item = Wrap(value, checkState);
            item.CheckState = checkState;
            return Items.Add(item, checkState);
        }

        public int Add(object value, string description, CheckState checkState, bool enabled)
        {
            return Add(new CheckedListBoxItem(value, description, checkState, enabled), checkState);
        }

        public void AddRange(IEnumerable values)
        {
            foreach (object value in values.Cast<object>().ToArray())
                Add(value);
        }

        public void Insert(int index, object value)
        {
            CheckedListBoxItem item = Wrap(value, CheckState.Unchecked);
            Items.Insert(index, item);
            owner.SetItemCheckState(index, item.CheckState);
        }

        public int IndexOf(object value)
        {
            for (int i = 0; i < Count; i++)
                if (Equals(this[i], value) || Equals(this[i].Value, value))
                    return i;
            return -1;
        }

        public bool Contains(object value) => IndexOf(value) >= 0;

        public void Remove(object value)
        {
            int index = IndexOf(value);
            if (index >= 0)
                Items.RemoveAt(index);
        }

        public void RemoveAt(int index) => Items.RemoveAt(index);

        public void Clear() => Items.Clear();

        public IEnumerator<CheckedListBoxItem> GetEnumerator() => Items.Cast<CheckedListBoxItem>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
