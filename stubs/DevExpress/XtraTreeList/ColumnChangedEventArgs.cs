// Stand-in for DevExpress (ColumnChangedEventArgs): a column of a tree list was added or changed.
using System;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class ColumnChangedEventArgs : EventArgs
    {
        public ColumnChangedEventArgs(TreeListColumn column)
        {
            Column = column;
        }

        public TreeListColumn Column { get; }
    }
}
