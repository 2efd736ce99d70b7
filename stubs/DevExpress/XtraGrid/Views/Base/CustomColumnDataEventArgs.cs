// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Asks for (or hands over) the value of an unbound column in one row.</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGetData, object value)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            IsGetData = isGetData;
            Value = value;
        }

        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        /// <summary>The data object of the row.</summary>
        public object Row { get; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }
    }
}
