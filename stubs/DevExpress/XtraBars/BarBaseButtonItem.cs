// Stand-in for DevExpress (BarBaseButtonItem): a bar button that can stay pressed. With ButtonStyle Check a click
// toggles Down; items sharing a non-zero GroupIndex in one manager act as radio buttons (one stays down).
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarBaseButtonItem : BarItem
    {
        private bool down;

        public BarButtonStyle ButtonStyle { get; set; }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }

        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value)
                    return;
                down = value;
                if (down && GroupIndex != 0 && Manager != null)
                    foreach (BarBaseButtonItem other in Manager.Items.OfType<BarBaseButtonItem>().Where(i => i != this && i.GroupIndex == GroupIndex))
                        other.Down = false;
                UpdateStripItems();
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
                Down = GroupIndex != 0 && !AllowAllUp ? true : !Down;
            base.OnClick(link);
        }

        protected override void UpdateStripItem(ToolStripItem stripItem)
        {
            base.UpdateStripItem(stripItem);
            var button = stripItem as ToolStripButton;
            if (button != null)
                button.Checked = down;
        }
    }
}
