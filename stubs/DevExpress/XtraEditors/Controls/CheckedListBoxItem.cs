// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItem (a plain replacement over Windows Forms): an item
// of a CheckedListBoxControl: a value, the text shown for it and its check state (kept in step with the list).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem()
        {
        }

        public CheckedListBoxItem(object value, string description)
            : this(value, description, CheckState.Unchecked, true)
        {
        }

        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
            Enabled = enabled;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;

        public override string ToString()
        {
            return Description ?? Value?.ToString() ?? string.Empty;
        }
    }
}
