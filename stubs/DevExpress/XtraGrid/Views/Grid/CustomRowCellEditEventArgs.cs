// Stand-in for DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs: the cell of a grid view about to be shown or edited;
// the handler may give it its own editor.
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomRowCellEditEventArgs : DevExpress.XtraGrid.Views.Base.RowEventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, object cellValue, RepositoryItem repositoryItem)
            : base(rowHandle)
        {
            Column = column;
            CellValue = cellValue;
            RepositoryItem = repositoryItem;
        }

        public GridColumn Column { get; }
        public object CellValue { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
}
