// Stand-in for DevExpress XtraCharts (QueryCursorEventArgs): the cursor the chart shows over a point; a handler may change it.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public class QueryCursorEventArgs : EventArgs
    {
        public QueryCursorEventArgs(Cursor cursor)
        {
            Cursor = cursor;
        }

        public Cursor Cursor { get; set; }
    }
}
