// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A cell about to be drawn; a handler may change its appearance.</summary>
    public class RowCellStyleEventArgs : DevExpress.XtraGrid.Views.Base.RowEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
            : base(rowHandle)
        {
            Column = column;
            Appearance = appearance ?? new AppearanceObject();
        }

        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        /// <summary>The value of the cell.</summary>
        public object CellValue { get; set; }
    }
}
