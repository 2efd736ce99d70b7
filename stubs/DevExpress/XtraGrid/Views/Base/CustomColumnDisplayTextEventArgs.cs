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

        /// <summary>The group row the text is for (group rows have negative handles); int.MinValue when it is for a cell.</summary>
        public int GroupRowHandle { get; set; } = int.MinValue;

        public bool IsForGroupRow => GroupRowHandle < 0 && GroupRowHandle != int.MinValue;
    }
}
