// Stand-in for DevExpress.XtraGrid.Views.Base.RowEventArgs: an event about one row of a grid view.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }
}
