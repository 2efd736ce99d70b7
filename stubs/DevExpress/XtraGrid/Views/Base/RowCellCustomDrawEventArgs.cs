// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs: the cell a grid is about to draw.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowCellCustomDrawEventArgs : EventArgs
    {
    }
}
