/*
 * Draws custom band lines, tree connectors and row separators for the banded entries grid, sends
 * right-clicks to popup menus, and moves the banded view's focus to a file's first or last entry
 * using binary searches. Statistic visibility lives in the shared StatisticFlags array, indexed by
 * a stat item's type. The cell editor and the menu commands write these flags, and each handler
 * that changes them ends with the same wide-open ApplyRowFilter call, seeded from the banded
 * view's focused row. Key lookups go through EntriesGrid2's int[] data source, which lists
 * positions into EntryKeys, and the position found is used directly as a banded view row handle.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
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
        /// 3-pixel gaps between them with colours from AlternateRowColors and RowColors. Type 1
        /// covers the upper half, type 2 the lower half and type 3 the full height; any other type
        /// draws nothing. Types 1 and 3 read index - 1, so index must be at least 1 for them.
        /// </summary>
        private void DrawBandLines(int lineType, Rectangle bounds, Graphics graphics, int index, Pen pen)
        {
            // With Top=10 and Bottom=30, middle is 20 and top is 9; starting one pixel above the
            // cell joins the line to the cell above.
            int middle = (bounds.Top + bounds.Bottom) / 2;
            int top = bounds.Top - 1;
            switch (lineType)
            {
                // Upper half: the caps sit at y=18 and the verticals run from 9 to 17, so each
                // fill is 17 - 9 + 1 = 9 pixels high.
                case 1:
                    middle -= 2;
                    graphics.DrawLine(pen, bounds.Right - 10, middle, bounds.Right - 6, middle);
                    graphics.DrawLine(pen, bounds.Right - 4, middle, bounds.Right, middle);
                    middle--;
                    graphics.DrawLine(pen, bounds.Right - 10, top, bounds.Right - 10, middle);
                    graphics.DrawLine(pen, bounds.Right - 6, top, bounds.Right - 6, middle);
                    graphics.DrawLine(pen, bounds.Right - 4, top, bounds.Right - 4, middle);
                    graphics.DrawLine(pen, bounds.Right, top, bounds.Right, middle);
                    // BackgroundBrush is shared, so its colour is reset before every fill rather
                    // than assumed from an earlier call.
                    BackgroundBrush.Color = AlternateRowColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, top, 3, middle - top + 1);
                    BackgroundBrush.Color = RowColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, top, 3, middle - top + 1);
                    break;
                // Lower half: the caps sit at middle+1 and the verticals start one pixel lower, at
                // middle+2, and run to the bottom edge.
                case 2:
                    middle++;
                    graphics.DrawLine(pen, bounds.Right - 10, middle, bounds.Right - 6, middle);
                    graphics.DrawLine(pen, bounds.Right - 4, middle, bounds.Right, middle);
                    middle++;
                    graphics.DrawLine(pen, bounds.Right - 10, middle, bounds.Right - 10, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 6, middle, bounds.Right - 6, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 4, middle, bounds.Right - 4, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right, middle, bounds.Right, bounds.Bottom);
                    BackgroundBrush.Color = AlternateRowColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, middle, 3, bounds.Bottom - middle + 1);
                    BackgroundBrush.Color = RowColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, middle, 3, bounds.Bottom - middle + 1);
                    break;
                // Full height: the upper half uses the previous index's colours and the lower half
                // the current index's, so the colour changes at middle.
                case 3:
                    graphics.DrawLine(pen, bounds.Right - 10, top, bounds.Right - 10, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 6, top, bounds.Right - 6, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 4, top, bounds.Right - 4, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right, top, bounds.Right, bounds.Bottom);
                    BackgroundBrush.Color = AlternateRowColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, top, 3, middle - top);
                    BackgroundBrush.Color = AlternateRowColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, middle, 3, bounds.Bottom - middle + 1);
                    BackgroundBrush.Color = RowColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, top, 3, middle - top);
                    BackgroundBrush.Color = RowColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, middle, 3, bounds.Bottom - middle + 1);
                    break;
            }
        }

        /// <summary>
        /// Draws a one-pixel vertical connector at the right edge. Type 3 is a full line, type 1 is
        /// the upper part, type 2 the lower part, and type 4 draws both parts with a gap around the
        /// middle; other values draw nothing.
        /// </summary>
        private static void DrawTreeConnector(int lineType, Rectangle bounds, Graphics graphics, Pen upperPen, Pen lowerPen)
        {
            if (lineType == 3)
            {
                graphics.DrawLine(upperPen, bounds.Right, bounds.Top - 1, bounds.Right, bounds.Bottom);
                return;
            }
            int middle;
            // The lower part starts with a 2-pixel tick at middle+1 and continues from middle+2
            // down to the bottom.
            if (lineType == 2 || lineType == 4)
            {
                middle = (bounds.Top + bounds.Bottom) / 2 + 1;
                graphics.DrawLine(lowerPen, bounds.Right, middle, bounds.Right - 1, middle);
                middle++;
                graphics.DrawLine(lowerPen, bounds.Right, middle, bounds.Right, bounds.Bottom);
            }
            // The upper part has its tick at middle-2 and runs from one pixel above the top down
            // to middle-3. With Top=10 and Bottom=30, type 4 leaves rows 19 and 20 blank.
            if (lineType == 1 || lineType == 4)
            {
                middle = (bounds.Top + bounds.Bottom) / 2 - 2;
                graphics.DrawLine(upperPen, bounds.Right, middle, bounds.Right - 1, middle);
                middle--;
                graphics.DrawLine(upperPen, bounds.Right, bounds.Top - 1, bounds.Right, middle);
            }
        }

        /// <summary>
        /// On a right-click over a band header, this opens RowMenu for that band's root band.
        /// Anywhere else in the grid it opens ContextMenu.
        /// </summary>
        private void ShowGridContextMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                BandedGridHitInfo bandedGridHitInfo = bandedView.CalcHitInfo(e.Location);
                if (bandedGridHitInfo != null && bandedGridHitInfo.InBandPanel && bandedGridHitInfo.Band != null)
                {
                    GridBand gridBand = bandedGridHitInfo.Band;
                    // Walks ParentBand until BandLevel is 0, so the menu always acts on the
                    // top-level band even when a nested band was clicked.
                    for (; gridBand.BandLevel > 0; gridBand = gridBand.ParentBand)
                    {
                    }
                    GridControl gridControl = (GridControl)sender;
                    int menuPosition = 0;
                    // The order of RowMenu's links is matched against the band's Fixed value as an
                    // integer, and the link at that position is checked. Every link's item gets
                    // the band in its Tag so the click handler knows which band to change.
                    foreach (BarItemLink menuLink in RowMenu.ItemLinks)
                    {
                        menuLink.Item.Tag = gridBand;
                        if ((int)gridBand.Fixed == menuPosition)
                        {
                            ((BarCheckItem)menuLink.Item).Checked = true;
                        }
                        menuPosition++;
                    }
                    RowMenu.ShowPopup(gridControl.PointToScreen(e.Location));
                }
                else
                {
                    ContextMenu.ShowPopup(((GridControl)sender).PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// A right-click shows EntriesMenu at the cursor, converted to screen coordinates from the
        /// grid's client point.
        /// </summary>
        private void ShowGridMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                EntriesMenu.ShowPopup(((GridControl)sender).PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// A right-click shows StatisticsMenu at the cursor position.
        /// </summary>
        private void ShowFileMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                StatisticsMenu.ShowPopup(((GridControl)sender).PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Stores the edited check-box value in the flag for the row's stat type, then re-runs the
        /// row filter.
        /// </summary>
        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            StatItem statItem = (StatItem)((GridView)sender).GetRow(e.RowHandle);
            // The type is cast to byte to index the flags, and e.Value must be a bool or the
            // unboxing throws.
            StatisticFlags[(byte)statItem.type] = (bool)e.Value;
            object focusedRow = bandedView.GetFocusedRow();
            // The banded view's rows are boxed ints; when no row has focus, 0 is used.
            int focusedRowIndex = (int)((focusedRow != null) ? focusedRow : 0);
            ApplyRowFilter(true, HideIntermediateEntriesItem.Checked, PositionType.First, focusedRowIndex, EntryKeys, (FileItem[])FilesGrid.DataSource, EntryKeys, (FileItem[])FilesGrid.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        /// <summary>
        /// A Tag of true toggles all flags together. A Tag of false shows only the category of the
        /// focused entry or statistic, or hides everything if none can be found.
        /// </summary>
        private void ApplyVisibilityChange(object sender, ItemClickEventArgs e)
        {
            GridView gridView = StatisticsView;
            // Closes any open cell editor first, so it does not hold an old value while the flags
            // are rewritten.
            gridView.HideEditor();
            bool flag = (bool)e.Item.Tag;
            if (flag)
            {
                flag = false;
                // If any flag is false, every flag becomes true; only when all are already true
                // are they all cleared. For example, {true,false,true} becomes all true, and
                // {true,true,true} becomes all false.
                for (int i = 0; i < StatisticFlags.Length; i++)
                {
                    if (!StatisticFlags[i])
                    {
                        flag = true;
                        break;
                    }
                }
                for (int j = 0; j < StatisticFlags.Length; j++)
                {
                    StatisticFlags[j] = flag;
                }
            }
            else
            {
                // Clears every flag first, so only the one category found below is switched back
                // on.
                for (int k = 0; k < StatisticFlags.Length; k++)
                {
                    StatisticFlags[k] = flag;
                }
                if (RawData != null)
                {
                    int categoryIndex = -1;
                    object linkedObject = e.Link.LinkedObject;
                    // Opened from ContextMenu, the category is RawData at the focused entry's row
                    // value. Opened from EntriesMenu, it is the type of the focused stat row.
                    if (linkedObject == ContextMenu)
                    {
                        object focusedRow = bandedView.GetFocusedRow();
                        if (focusedRow is int)
                        {
                            categoryIndex = RawData[(int)focusedRow];
                        }
                    }
                    else if (linkedObject == EntriesMenu)
                    {
                        if (StatisticsView.IsDataRow(StatisticsView.FocusedRowHandle))
                        {
                            StatItem statItem = StatisticsView.GetFocusedRow() as StatItem;
                            if (statItem != null)
                            {
                                categoryIndex = statItem.type;
                            }
                        }
                    }
                    // -1 means nothing was found, so every flag stays false.
                    if (categoryIndex >= 0)
                    {
                        StatisticFlags[categoryIndex] = true;
                    }
                }
            }
            // Returns early without refiltering when the statistics grid is not bound to a
            // StatItem[]; the flags keep their new values.
            StatItem[] statItemArray = StatisticsGrid.DataSource as StatItem[];
            if (statItemArray == null)
            {
                return;
            }
            // Copies each flag into its item's show field so the statistics grid reflects the new
            // state after the refresh.
            foreach (StatItem statItem in statItemArray)
            {
                statItem.show = StatisticFlags[(byte)statItem.type];
            }
            StatisticsGrid.RefreshDataSource();
            object focusedRowObject = bandedView.GetFocusedRow();
            int focusedRowIndex = (int)((focusedRowObject != null) ? focusedRowObject : 0);
            ApplyRowFilter(true, HideIntermediateEntriesItem.Checked, PositionType.First, focusedRowIndex, EntryKeys, (FileItem[])FilesGrid.DataSource, EntryKeys, (FileItem[])FilesGrid.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        /// <summary>
        /// Re-runs the row filter with the current settings, seeded from the focused entry row, or
        /// 0 when no row has focus.
        /// </summary>
        private void RefreshFromFocusedRow(object sender, ItemClickEventArgs e)
        {
            object focusedRow = bandedView.GetFocusedRow();
            int focusedRowIndex = (int)((focusedRow != null) ? focusedRow : 0);
            ApplyRowFilter(true, HideIntermediateEntriesItem.Checked, PositionType.First, focusedRowIndex, EntryKeys, (FileItem[])FilesGrid.DataSource, EntryKeys, (FileItem[])FilesGrid.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        /// <summary>
        /// Draws a horizontal separator under a cell, one pixel wider than the cell on each side.
        /// </summary>
        private void DrawRowCellLines(object sender, RowCellCustomDrawEventArgs e)
        {
            int rowIndex = ((BandedGridColumn)e.Column).RowIndex;
            int separatorY;
            if (rowIndex > 0 || ((BandedGridColumn)e.Column).RowCount > 1)
            {
                separatorY = e.Bounds.Bottom;
            }
            else
            {
                // A single-row column in row 0 gets its line one cell height plus 2 lower. For
                // example, with Bottom=18 and Height=18 the line is drawn at y=38.
                separatorY = e.Bounds.Bottom + e.Bounds.Height + 2;
            }
            e.Graphics.DrawLine(SeparatorPen, e.Bounds.Left - 1, separatorY, e.Bounds.Right + 1, separatorY);
        }

        private void FocusStatItem(GridControl grid, PositionType position)
        {
            FileItem fileItem = ((GridView)grid.FocusedView).GetFocusedRow() as FileItem;
            if (fileItem != null)
            {
                // The file number sits above bit 24 of the key. For file no = 3, First searches
                // from 3 << 24 = 50331648. Last searches up to (4 << 24) - 1 = 67108863, just
                // below the start of the next file's range.
                int rowHandle = BinarySearchKey(EntryKeys, (int[])EntriesGrid2.DataSource, (position == PositionType.Last) ? ((fileItem.no + 1) << 24) - 1 : fileItem.no << 24, position);
                // The row handle is checked before focusing, but the selection and scrolling calls
                // below use it as returned.
                if (rowHandle >= 0)
                {
                    bandedView.FocusedRowHandle = rowHandle;
                }
                bandedView.ClearSelection();
                bandedView.SelectRow(rowHandle);
                bandedView.MakeRowVisible(rowHandle);
            }
        }

        private void OnGridDoubleClick(object sender, EventArgs e)
        {
            // Ctrl+double-click jumps to the file's last entry; a plain double-click jumps to its
            // first.
            FocusStatItem((GridControl)sender, Control.ModifierKeys.HasFlag(Keys.Control) ? PositionType.Last : PositionType.First);
        }

        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                FocusStatItem((GridControl)sender, e.Control ? PositionType.Last : PositionType.First);
                // Marking the key as handled stops the grid from also acting on Enter.
                e.Handled = true;
            }
        }

        private void OnExpandAllItemClick(object sender, ItemClickEventArgs e)
        {
            // Always uses the focused row of FilesGrid. HideAllItem jumps to the file's last entry
            // and any other item to its first.
            FocusStatItem(FilesGrid, e.Item == HideAllItem ? PositionType.Last : PositionType.First);
        }

        /// <summary>
        /// Searches positions in rows whose keys, read through keys[rows[i]], must be in ascending
        /// order. First returns the lowest position whose key is at least key, or the last position
        /// if no key is that large. Last returns the highest position whose key is at most key, or
        /// 0 if every key is larger. It returns -1 for null or empty rows, and 0 for any other
        /// position value.
        /// </summary>
        private int BinarySearchKey(int[] keys, int[] rows, int key, PositionType position)
        {
            if (rows == null || rows.Length == 0)
            {
                return -1;
            }
            int low = 0;
            int high = rows.Length - 1;
            if (position == PositionType.First)
            {
                while (low < high)
                {
                    // Shifts bind more loosely than addition, so this is (low + high) / 2 rounded
                    // down, which guarantees that high = mid shrinks the range.
                    int mid = low + high >> 1;
                    if (key > keys[rows[mid]])
                    {
                        low = mid + 1;
                    }
                    else
                    {
                        high = mid;
                    }
                }
            }
            else if (position == PositionType.Last)
            {
                while (low < high)
                {
                    // Rounding up here is needed because low = mid would otherwise loop forever
                    // when high is low + 1. For keys [5,7,7,9] and a key of 7, First returns 1 and
                    // Last returns 2.
                    int mid = low + high + 1 >> 1;
                    if (key < keys[rows[mid]])
                    {
                        high = mid - 1;
                    }
                    else
                    {
                        low = mid;
                    }
                }
            }
            // Searches end when low equals high, so an absent key still gives a nearby valid
            // position rather than -1.
            return low;
        }

        /// <summary>
        /// Same lower-bound and upper-bound search as BinarySearchKey, over times[rows[i]], which
        /// must be in ascending order. First finds the earliest position at or after the given
        /// time, and Last finds the latest position at or before it.
        /// </summary>
        private int BinarySearchTime(DateTime[] times, int[] rows, DateTime time, PositionType position)
        {
            if (rows == null || rows.Length == 0)
            {
                return -1;
            }
            int low = 0;
            int high = rows.Length - 1;
            if (position == PositionType.First)
            {
                while (low < high)
                {
                    int mid = low + high >> 1;
                    if (time <= times[rows[mid]])
                    {
                        high = mid;
                    }
                    else
                    {
                        low = mid + 1;
                    }
                }
            }
            else if (position == PositionType.Last)
            {
                while (low < high)
                {
                    int mid = low + high + 1 >> 1;
                    if (time < times[rows[mid]])
                    {
                        high = mid - 1;
                    }
                    else
                    {
                        low = mid;
                    }
                }
            }
            return low;
        }
    }
}
