/*
 * Handles mouse, keyboard and menu events for the data viewer's grids, and paints custom dividers
 * in them. A right-click opens one of four popup menus, chosen by which grid was clicked and, in
 * the banded view, whether the band panel was hit. Checkbox and menu changes update the shared
 * ExcludedItems flags, then call ShowPositionRows again with the focused main row to rebuild the
 * rows. Picking a file becomes a jump in the main banded view, found by binary search through
 * FindInsertIndex over the sorted keys in ColumnIndexes. The drawing helpers share BackgroundBrush
 * and set its color before each fill.
 */
using AutoGRAPHShell.UI.Modules.CalibrationComparison;
using AutoGRAPHShell.UI.Modules.DataSelector;
using AutoGRAPHShell.UI.Modules.DataViewer.ViewItem;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Draws four vertical lines at Right-10, Right-6, Right-4 and Right, and fills the two
        /// 3-pixel gaps between them: the inner gap with secondaryColors and the outer gap with
        /// primaryColors. kind selects the upper half, the lower half or the full height.
        /// </summary>
        void DrawCellDividers(int kind, Rectangle bounds, Graphics graphics, int index, Pen pen)
        {
            // The cell is split at its vertical middle. For Top=0 and Bottom=20 the middle is 10.
            int middle = (bounds.Top + bounds.Bottom) / 2;
            int y = middle;
            int top = bounds.Top - 1;
            switch (kind)
            {
                // Upper half only, using the colors of entry index-1, so index must be at least 1.
                // With middle 10, the caps are at y=8, and the lines and fills run from Top-1 to 7
                // (fill height 7-(-1)+1 = 9).
                case 1:
                    y -= 2;
                    graphics.DrawLine(pen, bounds.Right - 10, y, bounds.Right - 6, y);
                    graphics.DrawLine(pen, bounds.Right - 4, y, bounds.Right, y);
                    y--;
                    graphics.DrawLine(pen, bounds.Right - 10, top, bounds.Right - 10, y);
                    graphics.DrawLine(pen, bounds.Right - 6, top, bounds.Right - 6, y);
                    graphics.DrawLine(pen, bounds.Right - 4, top, bounds.Right - 4, y);
                    graphics.DrawLine(pen, bounds.Right, top, bounds.Right, y);
                    BackgroundBrush.Color = secondaryColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, top, 3, y - top + 1);
                    BackgroundBrush.Color = primaryColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, top, 3, y - top + 1);
                    return;
                // Lower half only, using the colors of entry index. With middle 10, the caps are
                // at y=11, and the lines and fills run from 12 to Bottom.
                case 2:
                    y++;
                    graphics.DrawLine(pen, bounds.Right - 10, y, bounds.Right - 6, y);
                    graphics.DrawLine(pen, bounds.Right - 4, y, bounds.Right, y);
                    y++;
                    graphics.DrawLine(pen, bounds.Right - 10, y, bounds.Right - 10, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 6, y, bounds.Right - 6, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 4, y, bounds.Right - 4, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right, y, bounds.Right, bounds.Bottom);
                    BackgroundBrush.Color = secondaryColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, y, 3, bounds.Bottom - y + 1);
                    BackgroundBrush.Color = primaryColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, y, 3, bounds.Bottom - y + 1);
                    return;
                // Full height with no caps. Rows above middle take the colors of index-1 and rows
                // from middle down take those of index, so index must be at least 1 here too.
                case 3:
                    graphics.DrawLine(pen, bounds.Right - 10, top, bounds.Right - 10, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 6, top, bounds.Right - 6, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 4, top, bounds.Right - 4, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right, top, bounds.Right, bounds.Bottom);
                    BackgroundBrush.Color = secondaryColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, top, 3, y - top);
                    BackgroundBrush.Color = secondaryColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, y, 3, bounds.Bottom - y + 1);
                    BackgroundBrush.Color = primaryColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, top, 3, y - top);
                    BackgroundBrush.Color = primaryColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, y, 3, bounds.Bottom - y + 1);
                    return;
                // Any other kind draws nothing.
                default:
                    return;
            }
        }

        /// <summary>
        /// Draws only the single right-edge separator line, matching the halves used by
        /// DrawCellDividers. upperPen draws the upper segments and lowerPen the lower ones, and any
        /// other kind draws nothing.
        /// </summary>
        static void DrawColumnSeparators(int kind, Rectangle bounds, Graphics graphics, Pen upperPen, Pen lowerPen)
        {
            int y;
            switch (kind)
            {
                case 1:
                    // Upper half: a 2-pixel tick at middle-2, then a vertical line from Top-1 down
                    // to middle-3.
                    y = (bounds.Top + bounds.Bottom) / 2 - 2;
                    graphics.DrawLine(upperPen, bounds.Right, y, bounds.Right - 1, y);
                    y--;
                    graphics.DrawLine(upperPen, bounds.Right, bounds.Top - 1, bounds.Right, y);
                    return;
                case 2:
                case 4:
                    // Lower half: a tick at middle+1, then a vertical line from middle+2 to
                    // Bottom. Kind 4 also draws the upper half, so both halves appear, each in its
                    // own pen.
                    y = (bounds.Top + bounds.Bottom) / 2 + 1;
                    graphics.DrawLine(lowerPen, bounds.Right, y, bounds.Right - 1, y);
                    y++;
                    graphics.DrawLine(lowerPen, bounds.Right, y, bounds.Right, bounds.Bottom);
                    if (kind == 4)
                    {
                        y = (bounds.Top + bounds.Bottom) / 2 - 2;
                        graphics.DrawLine(upperPen, bounds.Right, y, bounds.Right - 1, y);
                        y--;
                        graphics.DrawLine(upperPen, bounds.Right, bounds.Top - 1, bounds.Right, y);
                    }
                    return;
                case 3:
                    // Kind 3 is one unbroken line over the full height, drawn only with upperPen.
                    graphics.DrawLine(upperPen, bounds.Right, bounds.Top - 1, bounds.Right, bounds.Bottom);
                    return;
                default:
                    break;
            }
        }

        /// <summary>
        /// 控件右键菜单的处理函数。
        /// </summary>
        void ShowBandedContextMenu(object sender, MouseEventArgs e)
        {
            // The band menu opens only for a right-click on a band header. A right-click anywhere
            // else in the banded view falls through to ColumnsPopup.
            if (e.Button == MouseButtons.Right && this.bandedView.CalcHitInfo(e.Location) is BandedGridHitInfo hitInfo &&
                hitInfo.InBandPanel && hitInfo.Band != null)
            {
                //获得根
                GridBand band = hitInfo.Band;
                while (band.BandLevel > 0) band = band.ParentBand;
                // The root band is found first, so the menu acts on the outermost band even when a
                // nested band header was clicked.
                GridControl grid = (GridControl)sender;
                int index = 0;
                // Every ContextPopup item gets the root band as its Tag, so the item handlers know
                // which band to change. The cast assumes every link is a BarCheckItem.
                foreach (object link in this.ContextPopup.ItemLinks)
                {
                    BarCheckItem barCheckItem = (BarCheckItem)((BarItemLink)link).Item;
                    barCheckItem.Tag = band;
                    // The item at position n is checked when the band's FixedStyle value is n, so
                    // the menu order must follow the FixedStyle enum values.
                    if ((int)band.Fixed == index) barCheckItem.Checked = true;
                    index++;
                }
                this.ContextPopup.ShowPopup(grid.PointToScreen(e.Location));
            }
            else if (e.Button == MouseButtons.Right)
            {
                GridControl grid = (GridControl)sender;
                // The popup is shown at the click point, converted to screen coordinates.
                ColumnsPopup.ShowPopup(grid.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// 控件右键菜单的处理函数。
        /// </summary>
        void ShowGridContextMenu(object sender, MouseEventArgs e)
        {
            // A right-click in this grid opens GridPopup at the cursor.
            if (e.Button == MouseButtons.Right)
            {
                GridControl grid = (GridControl)sender;
                GridPopup.ShowPopup(grid.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// 控件右键菜单的处理函数。
        /// </summary>
        void ShowStatContextMenu(object sender, MouseEventArgs e)
        {
            // A right-click in this grid opens RowPopup at the cursor.
            if (e.Button == MouseButtons.Right)
            {
                GridControl grid = (GridControl)sender;
                RowPopup.ShowPopup(grid.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Copies the toggled checkbox value into ExcludedItems, indexed by the row's stat type,
        /// then rebuilds the position rows.
        /// </summary>
        void OnCheckStateChanged(object sender, CellValueChangedEventArgs e)
        {
            var statItem = (StatItem)((GridView)sender).GetRow(e.RowHandle);
            ExcludedItems[(int)statItem.type] = (bool)e.Value;
            // Main-view rows are int entries. When nothing is focused, row 0 is used.
            int focusedRow = (int)(this.bandedView.GetFocusedRow() ?? 0);
            // The rebuild is given the full index range 0 to int.MaxValue and a time span from
            // DateTime.MinValue to DateTime.MaxValue, so no range limits the rows it shows.
            ShowPositionRows(true, HideIntermedCheck.Checked, PositionType.Start, focusedRow, ColumnIndexes, (FileItem[])fileGrid.DataSource,
                ColumnIndexes, (FileItem[])fileGrid.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        void ToggleStatVisibility(object sender, ItemClickEventArgs e)
        {
            // Closes any open editor in DetailsView before the flags it displays are rewritten.
            this.DetailsView.HideEditor();
            // A true Tag means "toggle all". A false Tag means "show only the focused entry".
            bool show = (bool)e.Item.Tag;
            if (show)
            {
                // If any flag is false, all flags become true. Only when every flag is already
                // true do they all become false. So for [true, false, true] the result is all
                // true, and for [true, true] it is all false.
                show = false;
                int i = 0;
                while (i < this.ExcludedItems.Length)
                {
                    if (this.ExcludedItems[i] == false) { show = true; break; }
                    i++;
                }
                for (i = 0; i < this.ExcludedItems.Length; i++) this.ExcludedItems[i] = show;
            }
            else
            {
                // All flags are cleared first, then at most one is set again.
                for (int i = 0; i < this.ExcludedItems.Length; i++) this.ExcludedItems[i] = show;
                if (this.ItemKeys != null)
                {
                    int index = -1;
                    object menu = e.Link.LinkedObject;
                    // The entry comes from whichever menu raised the click. For ColumnsPopup, the
                    // focused main row is mapped through ItemKeys. For GridPopup, the type of the
                    // focused StatItem in DetailsView is used.
                    if (menu == this.ColumnsPopup)
                    {
                        object focused = this.bandedView.GetFocusedRow();
                        if (focused is int row) index = this.ItemKeys[row];
                    }
                    else if (menu == this.GridPopup)
                    {
                        if (this.DetailsView.IsDataRow(this.DetailsView.FocusedRowHandle))
                        {
                            var focusedItem = this.DetailsView.GetFocusedRow() as StatItem;
                            if (focusedItem != null) index = focusedItem.type;
                        }
                    }
                    // If no entry was found, index stays -1 and every flag remains false.
                    if (index >= 0) this.ExcludedItems[index] = true;
                }
            }

            //更新可见性
            var statItems = this.EntriesGrid.DataSource as StatItem[];
            // Without a StatItem array bound to EntriesGrid, the method returns before the refresh
            // and before ShowPositionRows.
            if (statItems == null) return;
            // Each StatItem's show flag is copied from ExcludedItems by its type, and then the
            // grid is redrawn.
            foreach (var statItem in statItems) statItem.show = this.ExcludedItems[(int)statItem.type];
            this.EntriesGrid.RefreshDataSource();

            int focusedRow = (int)(this.bandedView.GetFocusedRow() ?? 0);
            ShowPositionRows(true, HideIntermedCheck.Checked, PositionType.Start, focusedRow, ColumnIndexes, (FileItem[])fileGrid.DataSource,
                ColumnIndexes, (FileItem[])fileGrid.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        /// <summary>
        /// Rebuilds the position rows with the current flags and the full range, using the same
        /// arguments as the handlers above.
        /// </summary>
        void RefreshStatsOnClick(object sender, ItemClickEventArgs e)
        {
            int focusedRow = (int)(this.bandedView.GetFocusedRow() ?? 0);
            ShowPositionRows(true, HideIntermedCheck.Checked, PositionType.Start, focusedRow, ColumnIndexes, (FileItem[])fileGrid.DataSource,
                ColumnIndexes, (FileItem[])fileGrid.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        /// <summary>
        /// Draws a horizontal line under the cell with BorderPen2, extended 1 pixel past each side.
        /// </summary>
        void DrawRowSeparatorLine(object sender, RowCellCustomDrawEventArgs e)
        {
            var column = (BandedGridColumn)e.Column;
            int lineY;
            if (column.RowIndex > 0 || column.RowCount > 1)
            {
                lineY = e.Bounds.Bottom;
            }
            else
            {
                // A single-row column in the first band row has its line placed one cell height
                // plus 2 pixels below the cell's bottom. For Bottom=40 and Height=18 the line is
                // at y=60.
                lineY = e.Bounds.Bottom + e.Bounds.Height + 2;
            }
            e.Graphics.DrawLine(this.BorderPen2, e.Bounds.Left - 1, lineY, e.Bounds.Right + 1, lineY);
        }

        /// <summary>
        /// Reads the focused FileItem from the grid's focused view and moves the main banded view
        /// to that file's first or last row. Nothing happens unless a FileItem is focused.
        /// </summary>
        void SelectRowAtPosition(GridControl grid, PositionType position)
        {
            var view = (GridView)grid.FocusedView;
            FileItem fileItem = view.GetFocusedRow() as FileItem;
            if (fileItem != null)
            {
                // The file number is placed in bits 24 and up, so no << 24 is the lowest key of
                // that file. For the end position, the search uses the key just below the next
                // file's lowest key, ((no + 1) << 24) - 1.
                int index = FindInsertIndex(this.ColumnIndexes, (int[])this.MainGrid.DataSource, (position == PositionType.End) ? ((fileItem.no + 1) << 24) - 1 : fileItem.no << 24, position);
                // Focus moves only for a found index. The selection is then reset to that single
                // row and scrolled into view.
                if (index >= 0)
                {
                    this.bandedView.FocusedRowHandle = index;
                }
                this.bandedView.ClearSelection();
                this.bandedView.SelectRow(index);
                this.bandedView.MakeRowVisible(index);
            }
        }

        void OnGridClickSelect(object sender, EventArgs e)
        {
            // Holding Ctrl while clicking jumps to the file's last row. A plain click jumps to its
            // first row.
            SelectRowAtPosition((GridControl)sender, ((ModifierKeys & Keys.Control) == Keys.Control) ? PositionType.End : PositionType.Start);
        }

        void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter jumps the same way, and Ctrl+Enter jumps to the end.
                SelectRowAtPosition((GridControl)sender, e.Control ? PositionType.End : PositionType.Start);
                // Marking the key as handled stops the grid from also running its own Enter
                // handling.
                e.Handled = true;
            }
        }

        void OnJumpButtonClick(object sender, ItemClickEventArgs e)
        {
            // LoadButton jumps to the end of the focused file in fileGrid. Any other button jumps
            // to its start.
            SelectRowAtPosition(this.fileGrid, (e.Item == this.LoadButton) ? PositionType.End : PositionType.Start);
        }

        /// <summary>
        /// 二分法，用于搜索数组。 故障返回 -1。
        /// </summary>
        int FindInsertIndex(int[] keys, int[] rows, int key, PositionType position)
        {
            // Binary search over rows, where each row is an index into keys, and keys[rows[i]]
            // must rise as i rises. It returns -1 only when keys or rows is null or rows is empty.
            if (keys == null || rows == null || rows.Length == 0) return -1;
            int low = 0;
            int high = rows.Length - 1;
            // Start returns the first position whose key is at least the search key. If every key
            // is smaller, it returns the last position. For keys 10, 20, 20, 30 and search key 20,
            // the result is 1.
            if (position == PositionType.Start)
            {
                if (low < high) do
                    {
                        int middle = (low + high) >> 1;
                        if (key > keys[rows[middle]]) low = middle + 1;
                        else high = middle;
                    } while (low < high);
            }
            else if (position == PositionType.End)
            {
                // End returns the last position whose key is at most the search key, and 0 if
                // every key is larger. Taking the upper middle with +1 keeps low = middle from
                // looping forever. For keys 10, 20, 20, 30 and search key 20, the result is 2.
                if (low < high) do
                    {
                        int middle = (low + high + 1) >> 1;
                        if (key < keys[rows[middle]]) high = middle - 1;
                        else low = middle;
                    } while (low < high);
            }

            // A position value other than Start or End skips the search and returns 0.
            return low;
        }

        /// <summary>
        /// 二分法，用于搜索数组。 故障返回 -1。
        /// </summary>
        int FindDateIndex(DateTime[] dates, int[] rows, DateTime date, PositionType position)
        {
            // Works the same as FindInsertIndex, but the values are dates read as dates[rows[i]],
            // which must rise as i rises. Only rows is checked for null.
            if (rows == null || rows.Length == 0) return -1;
            int low = 0;
            int high = rows.Length - 1;
            if (position == PositionType.Start)
            {
                if (low < high) do
                    {
                        int middle = (low + high) >> 1;
                        if (date > dates[rows[middle]]) low = middle + 1;
                        else high = middle;
                    } while (low < high);
            }
            else if (position == PositionType.End)
            {
                if (low < high) do
                    {
                        // Start returns the first date on or after the search date, and End the
                        // last date on or before it. The +1 middle bias keeps the End search
                        // moving forward.
                        int middle = (low + high + 1) >> 1;
                        if (date < dates[rows[middle]]) high = middle - 1;
                        else low = middle;
                    } while (low < high);
            }

            return low;
        }
    }
}
