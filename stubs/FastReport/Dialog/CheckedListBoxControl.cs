// Stand-in for FastReport (reporting engine): a checked list box on a dialog page.
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class CheckedListBoxControl : ListBoxBaseControl
    {
        public CheckedListBoxControl()
        {
            Control = new CheckedListBox();
        }

        public CheckedListBox CheckedListBox => (CheckedListBox)Control;
        public bool CheckOnClick { get => CheckedListBox.CheckOnClick; set => CheckedListBox.CheckOnClick = value; }
        public string ItemCheckEvent { get; set; } = string.Empty;
    }
}
