// Stand-in for DevExpress.XtraBars.BarCheckItem: an item with a checked state; a click toggles it and every
// change raises CheckedChanged.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public BarCheckItem() { }

        public BarCheckItem(BarManager manager)
        {
            manager?.Items.Add(this);
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                // Items of one group (GroupIndex other than 0) in one manager act as radio buttons.
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (var other in Manager.Items)
                        if (other != this && other is BarCheckItem && ((BarCheckItem)other).GroupIndex == GroupIndex)
                            ((BarCheckItem)other).Checked = false;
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

        /// <summary>Items with the same non-zero group index are checked one at a time.</summary>
        public int GroupIndex { get; set; }
        /// <summary>Whether the checked item of a group may be unchecked.</summary>
        public bool AllowAllUp { get; set; }

        public bool CloseSubMenuOnClick { get; set; } = true;

        /// <summary>How the checked state is drawn; the strip items here show a check mark either way.</summary>
        public BarCheckStyles CheckStyle { get; set; }

        protected override void OnClick(BarItemLink link)
        {
            // A checked item of a group stays checked when clicked again.
            Checked = GroupIndex != 0 || !Checked;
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

        /// <summary>Where the check box is drawn (the strip items here show a check mark).</summary>
        public CheckBoxVisibility CheckBoxVisibility { get; set; }
    }
}
