/*
 * Handles the entry grid of the data viewer panel: it finds rows by time or by key, keeps the
 * toolbar buttons in step with focus and selection, and hands the focused entry to the shell's
 * viewer. Each row of the entry grid holds an int index into the parallel arrays EntryKeys,
 * Timestamps, ParamIndexes and SwitchIndexes, so most methods first read the focused row value and
 * treat a missing one as -1. Opening an entry also focuses the matching source row in AdvancedView
 * before the viewer is told which entry to show. InitializeItemEvents wires the toolbar items to
 * their handlers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BINParser;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI;
using NLog;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Lower-bound binary search over an array sorted by dateTime; returns -1 only for a null
        /// or empty array.
        /// </summary>
        private int FindEntryIndex(FileItem[] array, DateTime dt)
        {
            if (array == null || array.Length == 0)
                return -1;
                    
            int left = 0;
            int right = array.Length - 1;
            // The loop keeps the answer in [left, right] and ends at the first item not earlier
            // than dt, or at the last index when every item is earlier. With times 10, 20, 30 and
            // dt 25: mid 1 gives left 2, so the result is 2; dt 35 also gives 2.
            while (left < right)
            {
                int mid = (left + right) >> 1;
                if (dt > array[mid].dateTime)
                    left = mid + 1;
                else
                    right = mid;
            }
            return left;
        }
        
        /// <summary>
        /// Custom summary that keeps the earliest startDt and the latest endDt among the rows it is
        /// fed; null field values are skipped, and a null running total takes the first value seen.
        /// </summary>
        private void CalculateDateSummary(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {

            if (e.FieldValue == null)
                return;
            string name = ((GridSummaryItem)e.Item).FieldName;
            switch (name)
            {
                case nameof(FileItem.startDt):
                    if (e.TotalValue == null || (DateTime)e.TotalValue > (DateTime)e.FieldValue)
                    {
                        e.TotalValue = e.FieldValue;
                        return;
                    }
                    break;
                case nameof(FileItem.endDt):
                    if (e.TotalValue == null || (DateTime)e.TotalValue < (DateTime)e.FieldValue)
                    {
                        e.TotalValue = e.FieldValue;
                        return;
                    }
                    break;
            }

        }

        /// <summary>
        /// A negative iPacket means no packet is known, so the row is found by time instead of by
        /// key. Calls marked fromPlayer are ignored while syncing with the player is switched off.
        /// </summary>
        internal void SelectEntry(int iPacket, DateTime dt, PositionType positionType, bool fromPlayer)
        {
            if (fromPlayer && !SyncWithPlayerItem.Checked)
                return;

            int handle = iPacket < 0
                ? BinarySearchTime(Timestamps, (int[])EntriesGrid2.DataSource, dt, positionType)
                : BinarySearchKey(EntryKeys, (int[])EntriesGrid2.DataSource, iPacket, positionType);

            // Returning early when the row is already focused keeps the current multi-row
            // selection intact.
            if (bandedView.FocusedRowHandle == handle)
                return;
            if (handle >= 0)
                bandedView.FocusedRowHandle = handle;

            bandedView.ClearSelection();
            bandedView.SelectRow(handle);
            this.bandedView.MakeRowVisible(handle);
        }

        /// <summary>
        /// True when the row's entry has at least one parameter or switch record. A null row value
        /// becomes -1 and yields false.
        /// </summary>
        private bool HasTripData(int handle)
        {
            int[] foldersSize = ParamIndexes;
            if (foldersSize == null) return false;

            int[] handles = this.SwitchIndexes;
            if (handles == null) return false;

            object fs = bandedView.GetRow(handle) ?? -1;
            int rowHandle = (int)fs;
            if (rowHandle < 0) return false;
            return Math.Max(this.ParamIndexes[rowHandle], this.SwitchIndexes[rowHandle]) > 0;

        }
        
        /// <summary>
        /// The row value, not the row handle, decides these states, so ApplyItem needs an entry
        /// index of 1 or more while ResetItem accepts index 0.
        /// </summary>
        private void UpdateButtonStates(object sender, EventArgs e)
        {
            var sa = ExportEntriesItem;
            bool buttonEnabled = HasTripData(bandedView.FocusedRowHandle);

            sa.Enabled = buttonEnabled;

            object rowHandle = bandedView.GetFocusedRow() ?? -1;
            int focusedrow = (int)rowHandle;

            RefreshItem.Enabled = focusedrow >= 0;
            
            int[] selectedRows = bandedView.GetSelectedRows();


            // Reset and Apply need exactly one selected row; Cancel needs at least one.
            bool oneRow = selectedRows != null && selectedRows.Length == 1;

            ResetItem.Enabled = oneRow && focusedrow >= 0;
            ApplyItem.Enabled = oneRow && focusedrow >= 1;

            CancelItem.Enabled = selectedRows != null && selectedRows.Length != 0;

            DeviceRecordsButton.Enabled = DeviceRecords != null && DeviceRecords.Length != 0;
        }

        /// <summary>
        /// Statistics grid counterpart: Refresh needs a focused data row that is a StatItem, so
        /// group rows and an empty grid disable it.
        /// </summary>
        private void UpdateStatisticsButtons(object sender, EventArgs e)
        {
            bool isEnableButton = this.StatisticsView.IsDataRow(StatisticsView.FocusedRowHandle);
            StatItem entry = isEnableButton ? StatisticsView.GetFocusedRow() as StatItem : null;
            RefreshItem.Enabled = (entry != null);

            DeviceRecordsButton.Enabled = DeviceRecords != null && DeviceRecords.Length != 0;

        }

        private void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            Keys code = e.KeyCode;
            var view = ((GridControl)sender).FocusedView;
            switch (code)
            {
                case Keys.Enter:
                    {
                        OpenFocusedEntry((GridView)view); 
                        e.Handled = true;
                        break;
                    }

                // A plain C press returns without setting Handled, so the grid still receives it;
                // only Ctrl+C is redirected to the copy button.
                case Keys.C:
                   {
                        if (!e.Modifiers.HasFlag(Keys.Control))
                            return;
                        CopyButton.PerformClick();
                        e.Handled = true;
                        break;
                   }
            }
        }

        private void GridDoubleClick(object sender, EventArgs e)
        {
            OpenFocusedEntry((GridView)((GridControl)sender).FocusedView);
        }

        private void OpenEntryFromMenu(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFocusedEntry(bandedView);
        }

        /// <summary>
        /// Returns without effect when the key or time arrays are missing or no row is focused.
        /// </summary>
        private void OpenFocusedEntry(GridView view)
        {
            if (EntryKeys == null || Timestamps == null)
                return;

            object row = view.GetFocusedRow() ?? -1;
            int index = (int)row;
            if (index < 0)
                return;

            // The top byte of the entry key, minus one, gives the row in AdvancedView. A key of
            // 0x02000005 gives 2 - 1 = 1.
            int serial = (EntryKeys[index] >> 24) - 1;
            AdvancedView.FocusedRowHandle = serial;
            AdvancedView.ClearSelection();
            AdvancedView.SelectRow(serial);
            AdvancedView.MakeRowVisible(serial);

            SourceModuleInfo selSource;
            SourceType srcType;
            int selSerial;
            GetSelectedSource(Shell, out selSource, out srcType, out selSerial);
            // An empty guid means no source is selected, so nothing is sent to the viewer.
            if (selSource.guid == Guid.Empty)
                return;

            // A trips selector source is only given entries that carry trip data; for other
            // entries the user gets a message instead.
            if (selSource.type == SourceModuleInfo.Type.TripsSelector && !HasTripData(view.FocusedRowHandle))
            {
                XtraMessageBox.Show(str_EntryOutOfTrips, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            ((IViewerProvider)Shell.Viewer).SetCurrentEntry(EntryKeys[index], Timestamps[index], PositionType.AtExactlyPosition);
        }

        /// <summary>
        /// Item1 is the number of rows copied and Item2 their text; with no rows the clipboard and
        /// the popup are both left alone.
        /// </summary>
        private void CopySelectedRows(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Tuple<int, string> copied = GridViewExtenders.GetSelectedRowsAsText(bandedView, new GetCellTextDelegate(GetCellDisplayText));
            if (copied.Item1 == 0)
                return;

            Clipboard.SetText(copied.Item2);
            AppState.MainWindow.ShowPopup(str_Info, string.Format(str_CopiedRows, copied.Item1) + Environment.NewLine + StringDecoder.DecodeString("", 60853), PopupType.Info, null);
        }

        /// <summary>
        /// Unbound column values are the same text the grid would draw. The list row index is
        /// turned into a row handle, and draw arguments without graphics or bounds are passed only
        /// to describe the cell.
        /// </summary>
        private void GetCustomColumnValue(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
                e.Value = RenderCellText(bandedView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance, bandedView.GetRowHandle(e.ListSourceRowIndex), e.Column, null, String.Empty), DrawingResources);
        }

        /// <summary>
        /// Each call adds the handlers again, so a second call would make every click run its
        /// handler twice.
        /// </summary>
        private void InitializeItemEvents()
        {
            ColumnsButton.ItemClick += OnExtension0Click;
            SaveItem.ItemClick += OnExtension1Click;
            ExpandButton.ItemClick += OnExtension5Click;
            FilterButton.ItemClick += OnExtension6Click;
            DeleteItem.ItemClick += OnExtension3Click;
            CollapseButton.ItemClick += OnExtension4Click;
            MoveDownItem.ItemClick += OnExtension2Click;
            DeleteButton.ItemClick += OnPrimaryItemClick;
            PrintItem.ItemClick += OnSecondaryItemClick;
            RefreshButton.ItemClick += OnExtension7Click;
        }
    }
}
