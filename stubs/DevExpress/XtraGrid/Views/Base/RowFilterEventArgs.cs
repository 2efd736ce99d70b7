// Stand-in for DevExpress.XtraGrid.Views.Base.RowFilterEventArgs: asks whether one row of the bound list is shown.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible)
        {
            ListSourceRow = listSourceRow;
            Visible = visible;
        }

        /// <summary>Index of the row in the bound list.</summary>
        public int ListSourceRow { get; }

        /// <summary>Whether the row is shown; read only when a handler sets Handled.</summary>
        public bool Visible { get; set; }

        public bool Handled { get; set; }
    }
}
