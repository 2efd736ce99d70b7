/*
 * Keeps the trips panel in step with its focused row: it sends the focused tree row's map and
 * area, or a grid row's trip start or end, to Shell.TripsSelector, and keeps the toolbar items in
 * step with the view mode. IsVisibleState picks the mode: when true the tree list is in use,
 * otherwise the banded grid. The grid methods read sharedTrips by row index and share CurrentTime,
 * activeIndex, RangeStart and RangeEnd. Group row captions are built from the module settings'
 * format strings; after one failure every group row shows the error text.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using AutoGRAPHShell.UI.Extenders;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;

using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraBars;

using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        private void SyncFocusedTrip(TreeList tree)
        {
            // Rows that are not ImplementInfo, or that have no map file name, leave the current
            // map and area unchanged.
            ImplementInfo implementInfo = tree.GetFocusedRow() as ImplementInfo;
            if (implementInfo == null)
                return;
            if (String.IsNullOrEmpty(implementInfo.MapFileName))
                return;
            Shell.TripsSelector.SetCurrentMap(implementInfo.MapFileName);
            Shell.TripsSelector.SetCurrentGSGroupOrGeoFence(implementInfo.AreaId);
        }

        private void OnPositionButtonClick(object sender, ItemClickEventArgs args)
        {
            // The edit item jumps to the trip's end and every other item to its start.
            ApplyCurrentEntry(TripsGrid, args.Item == editColumnItem ? PositionType.COLUMN_END : PositionType.COLUMN_START);
        }

        private void ApplyCurrentEntry(GridControl grid, PositionType positionType)
        {
            GridView gridView = (GridView)grid.FocusedView;
            int focusedRowHandle = gridView.FocusedRowHandle;
            bool focusedRowIsADataRow = gridView.IsDataRow(focusedRowHandle);
            // Group rows have no trip behind them, so nothing is sent for them.
            if (!focusedRowIsADataRow)
                return;
            // The row's trip is at its data source index (a grouped grid shows rows in another order).
            focusedRowHandle = gridView.GetDataSourceRowIndex(focusedRowHandle);
            // Without loaded trips there is nothing to index, so the position is left as it was.
            if (sharedTrips == null)
                return;
            if (positionType == PositionType.COLUMN_START)
            {
                activeIndex = sharedTrips[focusedRowHandle].startFileID;
                CurrentTime = sharedTrips[focusedRowHandle].timeSpan.startDateTime;
            }
            else
            {
                activeIndex = sharedTrips[focusedRowHandle].endFileID;
                CurrentTime = sharedTrips[focusedRowHandle].timeSpan.endDateTime;
            }
            Shell.TripsSelector.SetCurrentEntry(activeIndex, CurrentTime, positionType);
        }

        private void UpdateItemStates(object sender, EventArgs args)
        {
            // The column, band and filter items are shown only in grid mode and hidden while the
            // tree list is in use.
            BarItemVisibility barVisibility =
                IsVisibleState ? BarItemVisibility.Never : BarItemVisibility.Always;

            FirstToggleItem.Visibility = barVisibility;
            SecondToggleItem.Visibility = barVisibility;
            addColumnItem.Visibility = barVisibility;
            editColumnItem.Visibility = barVisibility;
            bandsSubItem.Visibility = barVisibility;

            filterCheckItem.Visibility = barVisibility;
            deleteButtonItem.Enabled = !IsVisibleState;
            exportItem.Enabled = !IsVisibleState;

            // Band deletion and reports need sharerArrays to be loaded.
            deleteBandItem.Enabled = sharerArrays != null;
            reportSubItem.Enabled = sharerArrays != null;

            GridView gridView = (GridView)TripsGrid.FocusedView;

            {
                // The band items and the second toggle are enabled only while the first toggle is
                // checked.
                bool gridIsVisible =  FirstToggleItem.Checked;

                bandsSubItem.Enabled = gridIsVisible;
                SecondToggleItem.Enabled = gridIsVisible;

                // The same flag is reused here to mean that a data row has the focus. Setting a
                // start or end needs a trip under the cursor.
                gridIsVisible = gridView.IsDataRow(gridView.FocusedRowHandle);

                addColumnItem.Enabled = gridIsVisible;
                editColumnItem.Enabled = gridIsVisible;
            }
        }

        private void RefreshGridView(object sender, ItemClickEventArgs args)
        {
            // The handle is read before collapsing, so focus can return to the same row
            // afterwards.
            int focusedRowHandle = bandedGridView.FocusedRowHandle;
            if (IsVisibleState)
            {
                treeList.CollapseAll();
                return;
            }
            // BeginUpdate and EndUpdate bracket the collapse and refocus, so the grid redraws
            // once.
            bandedGridView.BeginUpdate();
            bandedGridView.CollapseAllGroups();
            bandedGridView.FocusedRowHandle = focusedRowHandle;
            bandedGridView.MakeRowVisible(focusedRowHandle);
            bandedGridView.EndUpdate();
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs args)
        {
            // A focus change clamps the position to the new trip, resets the range and notifies
            // the selector.
            NotifySourcesChanged(true, false, false, false);
        }

        /// <summary>
        /// notify controls both the range update and the InvalidSources call. sourceFlag,
        /// keepPosition and extraFlag are passed through to it unchanged, and keepPosition also
        /// skips the clamping below.
        /// </summary>
        private void NotifySourcesChanged(bool notify, bool sourceFlag, bool keepPosition, bool extraFlag, bool resetRange = true)
        {
            if (sharedTrips != null && !keepPosition)
            {
                int rowHandle = bandedGridView.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    // The current time is clamped into the focused trip's span. For a 10:00–11:00
                    // trip, 9:30 becomes 10:00 with the start file ID, and 11:20 becomes 11:00
                    // with the end file ID. Times inside the span stay unchanged.
                    if (CurrentTime < sharedTrips[rowHandle].timeSpan.startDateTime)
                    {
                        activeIndex = sharedTrips[rowHandle].startFileID;
                        CurrentTime = sharedTrips[rowHandle].timeSpan.startDateTime;
                    }
                    else if (CurrentTime > sharedTrips[rowHandle].timeSpan.endDateTime)
                    {
                        activeIndex = sharedTrips[rowHandle].endFileID;
                        CurrentTime = sharedTrips[rowHandle].timeSpan.endDateTime;
                    }
                    if (notify)
                    {
                        // With resetRange, both ends collapse to the trip start. Otherwise only
                        // RangeStart is clamped into the span and RangeEnd is left untouched.
                        if (resetRange)
                        {
                            RangeStart = RangeEnd = sharedTrips[rowHandle].timeSpan.startDateTime;
                        }
                        else if (RangeStart < sharedTrips[rowHandle].timeSpan.startDateTime)
                        {
                            RangeStart = sharedTrips[rowHandle].timeSpan.startDateTime;
                        }
                        else if (RangeStart > sharedTrips[rowHandle].timeSpan.endDateTime)
                        {
                            RangeStart = sharedTrips[rowHandle].timeSpan.endDateTime;
                        }
                    }
                }
            }
            if (notify)
            {
                // This runs even when no trips are loaded or no row is focused, provided notify is
                // set.
                Shell.TripsSelector.InvalidSources(
                    SourceChangeType.DEVICE_DATA |
                    SourceChangeType.MAP_DATA,
                    Shell.Guid, sourceFlag, keepPosition, extraFlag);
            }
        }

        private void CopySelectedRows(object sender, ItemClickEventArgs args)
        {
            if (IsVisibleState)
            {
                treeList.CopyToClipboard();
                return;
            }
            Tuple<int, string> tuple;
            // Item1 is the number of copied rows and Item2 is their text. When no rows are
            // selected the clipboard is not changed and no popup is shown.
            tuple = GridViewExtenders.GetSelectedRowsAsText(
                bandedGridView, GetCellText);
            if (tuple.Item1 == 0)
            {
                return;
            }
            Clipboard.SetText(tuple.Item2);
            AppStartup.MainWindow.ShowPopup(
                str_Info,
                String.Format(str_CopiedRows, tuple.Item1) + Environment.NewLine + "",
                PopupType.Info,
                null);
        }

        private void FormatColumnText(object sender, CustomColumnDisplayTextEventArgs args)
        {
            if (!isDirty)
            {
                // The event gives a data source index, which is turned back into a row handle
                // before FormatCellText is called.
                int rowHandle = bandedGridView.GetRowHandle(args.ListSourceRowIndex);
                args.DisplayText = FormatCellText(args.Column, rowHandle, subscription);
                return;
            }

            // In this case only group rows get custom text. Data cells keep their default text.
            FormatGroupRowText(sender, args);
        }

        private void FormatGroupRowText(object sender, CustomColumnDisplayTextEventArgs args)
        {
            if (!args.IsForGroupRow)
            {
                return;
            }
            GridView gridView = (GridView)sender;
            // The error flag stays set, so after one failure every later group row shows the error
            // text without trying again.
            if (hasDisplayError)
            {
                args.DisplayText = str_Error;
                return;
            }
            try
            {
                // The column's Tag must hold a SharerState. Any other tag throws and goes to the
                // catch block.
                SharerState tag = (SharerState)args.Column.Tag;

                int creationIndex = tag.Sharer.creationIndex;
                int firstRowHandle = args.GroupRowHandle;
                // The loop goes down through the first child at each level until it reaches a data
                // row, which is the group's first trip.
                for (; gridView.IsGroupRow(firstRowHandle); firstRowHandle = gridView.GetChildRowHandle(firstRowHandle, 0))
                {
                }
                int lastRowHandle = args.GroupRowHandle;
                // The same descent follows the last child at each level, which gives the group's
                // last trip.
                for (; gridView.IsGroupRow(lastRowHandle); lastRowHandle = gridView.GetChildRowHandle(lastRowHandle, gridView.GetChildRowCount(lastRowHandle) - 1))
                {
                }
                bool selected = gridView.IsRowSelected(args.GroupRowHandle);
                ModComSettings settings = (ModComSettings)Shell.GetMySettings(SettingsType.TRIPS_SELECTOR, ElementType.MODULE, new Guid(), InheritType.MY_SETTINGS)[0];
                string fmt = "";
                // The checked view item picks which settings format string is used.
                if (groupViewDefaultItem.Checked)
                {
                    fmt = settings.shortViewFormat;
                }
                else if (groupViewAlternateItem.Checked)
                {
                    fmt = settings.normalViewFormat;
                }
                else if (autoSizeItem.Checked)
                {
                    fmt = settings.detailViewFormat;
                }
                SharedTripInfo firstTrip = this.sharedTrips[firstRowHandle];
                SharedTripInfo lastTrip = this.sharedTrips[lastRowHandle];
                // The placeholders are: 0 caption, 1 group value, 2 colored name, 3 first start
                // time, 4 last end time, 5 and 6 implement names, 7 and 8 file numbers, 9 grayed
                // child count. The name color comes from DisplayIndex when the row is selected and
                // from SortIndex otherwise.
                args.DisplayText = string.Format(fmt, new object[]
                {
                    args.Column.Caption,
                    args.Value,
                    "<color=" + (selected ? tag.DisplayIndex : tag.SortIndex).ToString() + ">" +
                        this.NameGrid[creationIndex, firstRowHandle] + "</color>",
                    firstTrip.timeSpan.startDateTime.ToLocalTime().ToString(settings.dateTimeFormat),
                    lastTrip.timeSpan.endDateTime.ToLocalTime().ToString(settings.dateTimeFormat),
                    this.implementNames[(firstTrip.startFileID >> 24) - 1],
                    this.implementNames[(lastTrip.endFileID >> 24) - 1],
                    firstTrip.startFileID & 16777215,
                    lastTrip.endFileID & 16777215,
                    "<color=" + SystemColors.GrayText.ToArgb().ToString() + ">" +
                        gridView.GetChildRowCount(args.GroupRowHandle).ToString() + "</color>"
                });
            }
            catch
            {
                // Any exception, such as an index that is out of range, sets the flag and shows
                // the error text in place of the caption.
                this.hasDisplayError = true;
                args.DisplayText = str_Error;
            }
        }
    }
}
