// Stand-in for DevExpress.XtraEditors.DropDownButton: a button with an arrow that opens its drop-down menu.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 16;

        /// <summary>The bar manager that shows the button's drop-down menu.</summary>
        public object MenuManager { get; set; }

        /// <summary>The menu the arrow opens (a bar pop-up menu or a WinForms context menu).</summary>
        public object DropDownControl { get; set; }

        /// <summary>How the arrow part is shown.</summary>
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        /// <summary>A mouse press on the arrow opens the menu (the button's click is not raised); any other click is the button's own click.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.X >= Width - ArrowWidth && ShowDropDown())
                return;
            base.OnMouseUp(e);
        }

        /// <summary>Opens the menu below the button; false when there is none.</summary>
        public bool ShowDropDown()
        {
            Point below = PointToScreen(new Point(0, Height));
            var popup = DropDownControl as DevExpress.XtraBars.PopupMenu;
            if (popup != null)
            {
                popup.ShowPopup(below);
                return true;
            }
            var menu = DropDownControl as ContextMenuStrip;
            if (menu != null)
            {
                menu.Show(below);
                return true;
            }
            return false;
        }
    }
}
