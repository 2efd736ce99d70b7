// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Raised when a right click on the grid asks for a context menu: the point clicked, in the grid control's coordinates.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point)
        {
            Point = point;
        }

        public Point Point { get; }

        /// <summary>The kind of menu (the stand-in shows the row menu only).</summary>
        public GridMenuType MenuType { get; set; } = GridMenuType.Row;

        /// <summary>The menu about to be shown (empty: the stand-in's grid has no menu items of its own).</summary>
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; set; } = new DevExpress.Utils.Menu.DXPopupMenu();

        /// <summary>What lies under the point.</summary>
        public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo HitInfo { get; set; } = new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo();
    }
}
