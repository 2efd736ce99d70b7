// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Rows of the bound list shown in columns; a row handle is the row's index in the list.
    /// </summary>
    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public string ViewCaption { get; set; }
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        /// <summary>Handle (list index) of the focused row; -1 when no row is focused.</summary>
        public int FocusedRowHandle
        {
            get => GridControl != null ? GridControl.FocusedRowIndex : -1;
            set
            {
                if (GridControl != null)
                    GridControl.FocusedRowIndex = value;
            }
        }

        public event KeyEventHandler KeyDown;

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        public event EventHandler DoubleClick;

        public int RowCount => (GridControl?.DataSource as IList)?.Count ?? 0;

        /// <summary>The bound object of the row, or null for a handle that is no row.</summary>
        public object GetRow(int rowHandle)
        {
            IList list = GridControl?.DataSource as IList;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        /// <summary>The bound object of the focused row, or null.</summary>
        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        /// <summary>Shows the bound list again after it changed.</summary>
        public void RefreshData()
        {
            GridControl?.RefreshDataSource();
        }

        /// <summary>The row under a point given in the grid control's client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            return GridControl != null ? GridControl.CalcHitInfo(point) : new GridHitInfo();
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }
    }
}
