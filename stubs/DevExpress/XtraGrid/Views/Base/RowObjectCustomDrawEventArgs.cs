// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A row (such as a group row) a view is about to draw; a handler may change its look or draw it itself.</summary>
    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
        /// <summary>The row being drawn as the grid lays it out (a group row for group rows).</summary>
        public object Info { get; set; }
    }
}
