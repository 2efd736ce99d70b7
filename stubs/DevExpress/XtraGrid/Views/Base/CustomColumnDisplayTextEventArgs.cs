// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs: the text a grid cell is about to
// show, which the handler may replace.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }
        public object Value { get; }
        /// <summary>Index in the bound list of the row the cell is in; -1 when the text is not for a row.</summary>
        public int ListSourceRowIndex { get; set; } = -1;
        public string DisplayText { get; set; }
        /// <summary>Set for the text of a group row (the stand-in shows none).</summary>
        public bool IsForGroupRow { get; set; }
        public int GroupRowHandle { get; set; }
    }
}
