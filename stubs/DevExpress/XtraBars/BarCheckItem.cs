// Stand-in for DevExpress.XtraBars.BarCheckItem: an item with a checked state; a click toggles it and every
// change raises CheckedChanged.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                UpdateStripItems();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public event ItemClickEventHandler CheckedChanged;

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        protected override void UpdateStripItem(ToolStripItem stripItem)
        {
            base.UpdateStripItem(stripItem);
            var menuItem = stripItem as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.Checked = isChecked;
            var button = stripItem as ToolStripButton;
            if (button != null)
                button.Checked = isChecked;
        }
    }
}
