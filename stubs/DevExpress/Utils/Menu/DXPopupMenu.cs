// Stand-in for DevExpress.Utils.Menu.DXPopupMenu: a context menu built from DXMenuItems, shown as a ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Builds the WinForms menu for the visible items.</summary>
        public ContextMenuStrip ToContextMenuStrip()
        {
            var strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            return strip;
        }

        private static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (var item in items)
            {
                if (item == null || !item.Visible)
                    continue;
                if (item.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                var entry = new ToolStripMenuItem(item.Caption, item.Image) { Enabled = item.Enabled };
                var sub = item as DXSubMenuItem;
                if (sub != null)
                    Fill(entry.DropDownItems, sub.Items);
                else
                {
                    var captured = item;
                    entry.Click += delegate { captured.GenerateClickEvent(); };
                }
                target.Add(entry);
            }
        }

        public void Show(Control control, Point location)
        {
            ToContextMenuStrip().Show(control, location);
        }
    }
}
