// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Two values of a column to order or group: a handler that sets Handled gives the order in Result.</summary>
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, object rowObject1, object rowObject2, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
            RowObject1 = rowObject1;
            RowObject2 = rowObject2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        /// <summary>The bound objects of the two rows.</summary>
        public object RowObject1 { get; }
        public object RowObject2 { get; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
}
