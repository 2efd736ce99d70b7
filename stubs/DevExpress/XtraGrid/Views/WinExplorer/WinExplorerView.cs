// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView: shows each object of the bound list as one
// item (a picture for an Image) in the grid control's table, one item per row; a row handle is the row's index.
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerView : ColumnView
    {
        private bool hooked;

        public WinExplorerView()
        {
            DataController = new DataController(() => GridControl?.DataSource as IList);
        }

        public WinExplorerViewOptionsView OptionsView { get; } = new WinExplorerViewOptionsView();
        public WinExplorerViewOptionsViewStyles OptionsViewStyles { get; } = new WinExplorerViewOptionsViewStyles();
        public new DataController DataController { get; }
        public WinExplorerViewColumns ColumnSet { get; } = new WinExplorerViewColumns();
        public WinExplorerViewOptionsBehavior OptionsBehavior { get; } = new WinExplorerViewOptionsBehavior();
        public DevExpress.XtraGrid.Views.Grid.GridOptionsNavigation OptionsNavigation { get; } = new DevExpress.XtraGrid.Views.Grid.GridOptionsNavigation();
        public WinExplorerViewOptionsSelection OptionsSelection { get; } = new WinExplorerViewOptionsSelection();
        public DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection SortInfo { get; } = new DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection();
        public object ExtraLargeImages { get; set; }
        public object LargeImages { get; set; }
        public object MediumImages { get; set; }
        public object SmallImages { get; set; }

#pragma warning disable 67 // raised by the real view's own painting and mouse handling, which the stand-in does not have
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseWheel;
#pragma warning restore 67

        public override int FocusedRowHandle
        {
            get => GridControl?.FocusedRowIndex ?? -1;
            set { if (GridControl != null) GridControl.FocusedRowIndex = value; }
        }

        public override int GetVisibleIndex(int rowHandle) => rowHandle;

        public override int GetVisibleRowHandle(int visibleIndex) => visibleIndex;

        public override void SelectRow(int rowHandle)
        {
            var table = GridControl?.Table;
            if (table != null && rowHandle >= 0 && rowHandle < table.Rows.Count)
                table.Rows[rowHandle].Selected = true;
        }

        public override void ClearSelection() => GridControl?.Table.ClearSelection();

        public override void DeleteRow(int rowHandle)
        {
            var list = GridControl?.DataSource as IList;
            if (list != null && rowHandle >= 0 && rowHandle < list.Count)
                list.RemoveAt(rowHandle);
            GridControl?.RefreshDataSource();
        }

        public event WinExplorerViewCustomDrawItemEventHandler CustomDrawItem;

        /// <summary>Raised with the mouse position (DXMouseEventArgs) on a double click in the view.</summary>
        public event EventHandler DoubleClick;

        public override object GetRow(int rowHandle)
        {
            return DataController.GetRow(rowHandle);
        }

        /// <summary>Handles of the selected items, in order.</summary>
        public override int[] GetSelectedRows()
        {
            var table = GridControl?.Table;
            if (table == null)
                return new int[0];
            return table.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().OrderBy(i => i).ToArray();
        }

        /// <summary>The item under a point given in the grid control's client coordinates.</summary>
        public WinExplorerViewHitInfo CalcHitInfo(Point point)
        {
            var info = new WinExplorerViewHitInfo();
            var table = GridControl?.Table;
            if (table == null)
                return info;
            var hit = table.HitTest(point.X, point.Y);
            if (hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0)
            {
                info.InItem = true;
                info.RowHandle = hit.RowIndex;
            }
            return info;
        }

        /// <summary>Fills the grid control's table with one row per bound object.</summary>
        internal void ShowRows(DataGridView table)
        {
            if (!hooked)
            {
                hooked = true;
                table.CellPainting += Table_CellPainting;
                table.DoubleClick += (s, e) =>
                {
                    var mouse = e as MouseEventArgs;
                    var location = mouse?.Location ?? table.PointToClient(Control.MousePosition);
                    DoubleClick?.Invoke(this, new DXMouseEventArgs(mouse?.Button ?? MouseButtons.Left, 2, location.X, location.Y, 0));
                };
            }
            var size = OptionsViewStyles.Medium.ImageSize;
            table.Columns.Clear();
            table.Rows.Clear();
            table.ColumnHeadersVisible = false;
            table.MultiSelect = false;
            table.Columns.Add(new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            table.RowTemplate.Height = size.Height + 8;
            if (!(GridControl.DataSource is IList bound))
                return;
            object[] list = GridControl.Items(bound);
            // Items that are no pictures show the text of the column set as their text.
            var text = ColumnSet.TextColumn;
            if (text != null && list.Any(item => !(item is Image)))
                table.Columns.Add(new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            foreach (var item in list)
                table.Rows.Add(table.Columns.Count == 1 ? new object[] { item as Image } : new object[] { item as Image, GridControl.GetValue(item, text.FieldName) });
        }

        private void Table_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var size = OptionsViewStyles.Medium.ImageSize;
            var bounds = e.CellBounds;
            var imageBounds = new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
            var args = new WinExplorerViewCustomDrawItemEventArgs(e.Graphics,
                new WinExplorerItemViewInfo(new WinExplorerRow(e.RowIndex, GetRow(e.RowIndex)), bounds), imageBounds,
                () => e.Paint(e.ClipBounds, DataGridViewPaintParts.All));
            CustomDrawItem?.Invoke(this, args);
            e.Handled = args.Handled;
        }
    }
}
