// Stand-in for DevExpress (the Add(value, description, state, enabled) of the CheckedListBoxControl's item collection):
// the WinForms collection of the stand-in gets a CheckedListBoxItem in the given check state.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class CheckedListBoxItemsExtensions
    {
        public static int Add(this CheckedListBox.ObjectCollection items, object value, string description, CheckState checkState, bool enabled)
        {
            return items.Add(new Controls.CheckedListBoxItem(value, description, checkState, enabled), checkState);
        }
    }
}
