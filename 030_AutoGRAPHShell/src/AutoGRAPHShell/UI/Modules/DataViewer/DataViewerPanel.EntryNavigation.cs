/*
 * Links the data viewer's entry grid to the rest of the shell: it maps focused rows to entries,
 * keeps toolbar buttons in step with focus and selection, and copies or exports the grid. Each row
 * object of the main banded view is an int index into parallel arrays such as ColumnIndexes,
 * EntryDates, BandIndexes and SecondaryCounts, so the handlers cast the focused row to int and
 * read those arrays. Enter, double actions and a menu item all lead to NavigateToEntry, which
 * focuses the matching row in AdvancedGridView and passes the entry to the shell viewer. Export
 * temporarily switches visible columns to unbound data so cells are exported as their display
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using BINParser;
using DevExpress.Data;
using DevExpress.Data.Summary;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using BrariNo;
using AdvBandedGridView = DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
using BandedGridView = DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Collections.Concurrent;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Binary search for the first item whose dateTime is at or after locate; items must be
        /// sorted ascending by dateTime. Null or empty input gives -1, and a date past the end
        /// gives the last index, not one beyond. Example with dates 10, 20, 30 and locate 25:
        /// mid=1, 25&gt;20 so first=2, loop stops, result 2; locate 40 also gives 2.
        /// </summary>
        private int FindEntryIndex(FileItem[] items, DateTime locate)
        {
            if (items == null || items.Length == 0) return -1;
            int first = 0, last = items.Length - 1;
            while (first < last)
            {
                int mid = (first + last) >> 1;
                if (locate <= items[mid].dateTime)
                    last = mid;
                else
                    first = mid + 1;
            }
            return first;
        }

        /// <summary>
        /// Custom summary handler that keeps the earliest value for TestStartDate1 and the latest
        /// for TestStartDate2. Rows with a null field value are skipped, and the first non-null
        /// value is taken as the starting total.
        /// </summary>
        private void CalculateDateSummary(object sender, CustomSummaryEventArgs e)
        {
            DateTime? min1 = null;
            DateTime? min2 = null;
            DateTime? startDate = (DateTime?)e.FieldValue;

            if (startDate.HasValue == false) return;
            switch (((GridSummaryItem)e.Item).FieldName)
            {
                case "TestStartDate1":
                    min1 = (DateTime?)e.TotalValue;
                    if (min1.HasValue)
                    {
                        min2 = (DateTime?)e.FieldValue;
                        // Replace the running minimum only when the current total is later than
                        // this row's date.
                        if (!(min1.HasValue && min2.HasValue && min1.GetValueOrDefault() > min2.GetValueOrDefault()))
                            return;
                    }
                    e.TotalValue = e.FieldValue;
                    break;
                case "TestStartDate2":
                    min1 = (DateTime?)e.TotalValue;
                    if (min1.HasValue)
                    {
                        startDate = (DateTime?)e.FieldValue;
                        // Replace the running maximum only when the current total is earlier than
                        // this row's date.
                        if (!(min1.HasValue && startDate.HasValue && min1.GetValueOrDefault() < startDate.GetValueOrDefault()))
                            return;
                    }
                    e.TotalValue = e.FieldValue;
                    break;
            }
        }

        /// <summary>
        /// Moves the main view's focus to the row matching another view's position, by grid index
        /// when one is given (focusedGridIndex &gt;= 0) and otherwise by date. A fixed view is
        /// followed only while SelectAllCheck is checked.
        /// </summary>
        internal void SyncSelectedRow(int focusedGridIndex, DateTime when, PositionType whoFocused, bool fixedView)
        {
            if (fixedView && !SelectAllCheck.Checked) return;

            int focusedRowHandle = focusedGridIndex >= 0 ? FindInsertIndex(ColumnIndexes, (int[])MainGrid.DataSource, focusedGridIndex, whoFocused) : FindDateIndex(EntryDates, (int[])MainGrid.DataSource, when, whoFocused);
            // Leaving early when the row is already focused avoids clearing and resetting the
            // user's selection.
            if (bandedView.FocusedRowHandle == focusedRowHandle) return;
            if (focusedRowHandle >= 0)
                bandedView.FocusedRowHandle = focusedRowHandle;
            bandedView.ClearSelection();
            bandedView.SelectRow(focusedRowHandle);
            bandedView.MakeRowVisible(focusedRowHandle);
        }

        /// <summary>
        /// A row counts as having data when either BandIndexes or SecondaryCounts holds a positive
        /// count at its index; a missing row object is treated as index -1 and gives false.
        /// </summary>
        private bool HasRowData(int focusedRowHandle)
        {
            if (BandIndexes == null) return false;
            if (SecondaryCounts == null) return false;
            object rowHandle = bandedView.GetRow(focusedRowHandle);
            if (rowHandle == null)
                rowHandle = -1;
            int index = (int)rowHandle;
            if (index >= 0)  return Math.Max(BandIndexes[index], SecondaryCounts[index]) > 0;
            return false;
        }

        /// <summary>
        /// Buttons are enabled from the focused row index and the selection size: Cancel needs a
        /// single selection and index 1 or higher, so it stays disabled on the first row, while the
        /// hide item allows index 0.
        /// </summary>
        private void UpdateButtonStates(object sender, EventArgs e)
        {
            bool IsValidDataRow = HasRowData(bandedView.FocusedRowHandle);
            CopyButton.Enabled = IsValidDataRow;

            object row = bandedView.GetFocusedRow();
            if (row == null) row = -1;
            int ndx = (int)row;
            PrintButton.Enabled = ndx >= 0;

            int[] selectedRows = bandedView.GetSelectedRows();
            bool singleSelection = selectedRows != null && selectedRows.Length == 1;
            HideIntermediateEntriesItem.Enabled = singleSelection && !(ndx < 0);
            CancelButton.Enabled = singleSelection && !(ndx < 1);
            ExportButton2.Enabled = selectedRows != null && selectedRows.Length != 0;
            CloseButton.Enabled = DeviceRecords != null && DeviceRecords.Length != 0;
        }

        private void UpdateStatButtonState(object sender, EventArgs e)
        {
            // Printing is allowed only when the focused details row is a data row holding a
            // StatItem.
            StatItem disabled = DetailsView.IsDataRow(DetailsView.FocusedRowHandle) ? DetailsView.GetFocusedRow() as StatItem : null;
            PrintButton.Enabled = disabled != null;
            CloseButton.Enabled = DeviceRecords != null && DeviceRecords.Length != 0;
        }

        private void UpdateAdvancedButtons(object sender, EventArgs e)
        {
            // True only for a data row, so group rows and other non-data handles disable both
            // items.
            bool isGroupRow = AdvancedGridView.IsDataRow(AdvancedGridView.FocusedRowHandle);
            FirstActionItem.Enabled = isGroupRow;
            LoadButton.Enabled = isGroupRow;
        }

        private void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.C:
                    // Ctrl+C is routed to CopyButton2 and marked handled so the grid's own copy
                    // does not also run.
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        CopyButton2.PerformClick();
                        e.Handled = true;
                    }
                    break;
                case Keys.Return:
                    NavigateToEntry((GridView)((GridControl)sender).FocusedView);
                    e.Handled = true;
                    break;
            }
        }

        private void ProcessFocusedView(object sender, EventArgs e)
        {
            NavigateToEntry((GridView)((GridControl)sender).FocusedView);
        }

        private void OnMainViewItemClick(object sender, ItemClickEventArgs e)
        {
            NavigateToEntry(bandedView);
        }

        /// <summary>
        /// Opens the focused entry in the shell viewer. The top byte of its ColumnIndexes value,
        /// minus one, is the row in AdvancedGridView; for 0x03000010 that is 3-1=2.
        /// AdvancedGridView is refocused before the source checks, so it moves even when the later
        /// checks stop the navigation.
        /// </summary>
        private void NavigateToEntry(GridView view)
        {
            if (EntryDates == null || ColumnIndexes == null) return;

            object row = view.GetFocusedRow();
            if (row == null) row = -1;
            int focusedRowHandle = (int)row;
            if (focusedRowHandle < 0) return;
            int focusedGridIndex = (ColumnIndexes[focusedRowHandle] >> 24) - 1;

            AdvancedGridView.FocusedRowHandle = focusedGridIndex;
            AdvancedGridView.ClearSelection();
            AdvancedGridView.SelectRow(focusedGridIndex);
            AdvancedGridView.MakeRowVisible(focusedGridIndex);

            SourceModuleInfo n;
            SourceType m;
            int selectedGridIndex;
            ResolveSource(Shell, out n, out m, out selectedGridIndex);
            // With no resolved source module there is nothing to position, so the shell viewer is
            // not called.
            if (n.guid == Guid.Empty) return;

            // A trips source can only show entries that fall inside a trip, which HasRowData
            // reports for this row.
            if (n.type == SourceModuleInfo.Type.TripsSelector)
                if (!HasRowData(view.FocusedRowHandle))
                {
                    XtraMessageBox.Show(str_EntryOutOfTrips, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

            ((IViewerProvider)Shell.Viewer).SetCurrentEntry(ColumnIndexes[focusedRowHandle], EntryDates[focusedRowHandle], PositionType.Single);
        }        

        private void CopySelectedRows(object sender, ItemClickEventArgs e)
        {
            // The extension returns the number of copied rows and the text; a count of zero leaves
            // the clipboard unchanged.
            Tuple<int, string> last = bandedView.GetSelectedRowsAsText(GetCellDisplayText);
            if (last.Item1 == 0) return;
            Clipboard.SetText(last.Item2);
            AppStartup.MainWindow.ShowPopup(str_Info, string.Format(str_CopiedRows, last.Item1) + Environment.NewLine + "Grid view columns have been copied to clipboard.", PopupType.Info, null);
        }

        /// <summary>
        /// Supplies unbound cell values during export by producing the same text that custom
        /// drawing would show, after converting the list source index to a row handle.
        /// </summary>
        private void OnCustomColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if(e.IsGetData) e.Value = GetCellText(bandedView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance,
                bandedView.GetRowHandle(e.ListSourceRowIndex), e.Column, null, string.Empty), DrawCache);
        }

        private void ExportPrintable(Extension extension)
        {
            if (ColumnValueArrays == null) return;
            // Large exports are refused: for example 50 visible columns times 40,001 rows is
            // 2,000,050 cells, above the 2,000,000 limit.
            if (bandedView.VisibleColumns.Count * bandedView.RowCount > 2000000)
            {
                XtraMessageBox.Show(CellOverflow, Error);
                return;
            }

            string path = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("ddMMyyyy-HHmmss") + ".devexpress");
            bandedView.CustomUnboundColumnData += new CustomColumnDataEventHandler(OnCustomColumnData);
            // Making visible columns unbound makes the grid ask OnCustomColumnData for every
            // value, so the export holds display text instead of raw values.
            foreach (GridColumn column in bandedView.Columns)
                if (bandedView.VisibleColumns.Contains(column)) column.UnboundType = DevExpress.Data.UnboundColumnType.Object;

            PrintingSystem ps = new PrintingSystem();
            ps.Document.AutoFitToPagesWidth = 1;
            PrintableComponentLink link = new PrintableComponentLink(ps);
            link.Component = MainGrid;
            // Page settings from the previous export are reused; if they are absent or cannot be
            // restored, defaults are set by ConfigurePageSetup.
            if (AppStartup.ExportPageSettings != null)
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(AppStartup.ExportPageSettings))
                        ps.PageSettings.RestoreFromStream(ms);
                }
                catch 
                {
                    ConfigurePageSetup(link);
                }
            }
            else ConfigurePageSetup(link);

            link.CreateMarginalHeaderArea += new CreateAreaEventHandler(BuildHeaderArea);
            link.CreateMarginalFooterArea += new CreateAreaEventHandler(BuildFooterArea);
            link.CreateDocument();
            try
            {
                link.Export(extension, path, this);
                using (MemoryStream stream = new MemoryStream())
                {
                    // Saved only after a successful export, so the next export starts from these
                    // page settings; if the export throws, the stored settings stay as they were.
                    ps.PageSettings.SaveToStream(stream);
                    AppStartup.ExportPageSettings = stream.ToArray();
                }
            }
            catch (Exception) { }
            // Detaching the handler here, after the try, means later grid data requests no longer
            // go through OnCustomColumnData, even when the export failed.
            bandedView.CustomUnboundColumnData -= new CustomColumnDataEventHandler(OnCustomColumnData);
        }
    }
}
