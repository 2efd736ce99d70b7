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
    }
}
