// Stand-in for DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs: the cell of a grid view whose value changed, and the new value.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CellValueChangedEventArgs : RowEventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
            : base(rowHandle)
        {
            Column = column;
            Value = value;
        }

        public GridColumn Column { get; }
        public object Value { get; }
    }
}
