using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AutoGRAPHShell.UI.SyncServer
{
    /// <summary>The check box in the header of the check column: it shows whether every file is ticked and ticks or clears them all.</summary>
    public partial class FileList
    {
        /// <summary>What the list shows (its files), null before it was given any.</summary>
        internal object DataSource => dataSource.DataSource;

        /// <summary>Number of ticked rows.</summary>
        private static int GetAllCheck(ColumnView view)
        {
            return Enumerable.Range(0, view.DataRowCount).Count(i => view.GetRow(i) is SyncFileItem item && item.IsChecked);
        }

        /// <summary>A click on the check column's header ticks every row, or clears them all when all are ticked.</summary>
        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || gridView.DataRowCount == 0)
                return;
            GridHitInfo hitInfo = gridView.CalcHitInfo(e.Location);
            if (!hitInfo.InColumn || hitInfo.Column != fileListCheckbox)
                return;
            SetAllCheck(GetAllCheck(gridView) != gridView.DataRowCount, gridView);
            gridView.InvalidateColumnHeader(fileListCheckbox);
        }
    }
}
