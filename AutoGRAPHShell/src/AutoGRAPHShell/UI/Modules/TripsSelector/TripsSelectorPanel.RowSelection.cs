/*
 * Turns the focused trip row into the shell's current selection, keeps the panel's menu items in
 * step with whether the tree or the grid is shown, and builds the text for copied rows, unbound
 * cells and group rows. SetCurrentTripRange and UpdateSelectionRange both read trips from
 * sharedTrips and write SelectedFileId and SelectedEnd. Each then reports the change to the
 * shell's ITripsSelectorProvider. UpdateSelectionRange also keeps RangeStart inside the focused
 * trip. Group row text fills a format string chosen from the module settings. The hasFailed flag,
 * once set, stops group rows from being formatted again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Extenders;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        // sets the current entry from the focused row of the grid control.
        private void SetCurrentTripRange(GridControl gridControl, PositionType position)
        {
            // The cast assumes the focused view is a GridView; a view of another type throws here.
            GridView view = (GridView)gridControl.FocusedView;
            int rowHandle = view.FocusedRowHandle;
            // Group rows fail this check, so focusing a group header leaves the current entry
            // unchanged.
            if (!view.IsDataRow(rowHandle)) return;
            // The row's trip is at its data source index (a grouped grid shows rows in another order).
            rowHandle = view.GetDataSourceRowIndex(rowHandle);

            if (sharedTrips == null) return;

            // ColumnStart takes the trip's start file and start time; every other position takes
            // its end file and end time.
            if (position == PositionType.ColumnStart)
            {
                SelectedFileId = sharedTrips[rowHandle].startFileID;
                SelectedEnd = sharedTrips[rowHandle].timeSpan.startDateTime;
            }
            else
            {
                SelectedFileId = sharedTrips[rowHandle].endFileID;
                SelectedEnd = sharedTrips[rowHandle].timeSpan.endDateTime;
            }

            ((ITripsSelectorProvider)Shell.TripsSelector).SetCurrentEntry(SelectedFileId, SelectedEnd, position);
        }

        // called to update the visibility and state of the menu items.
        private void UpdateItemStates(object sender, EventArgs e)
        {
            // When the tree replaces the grid, the grid-only menu items are hidden; otherwise they
            // are always shown.
            BarItemVisibility visibility = IsTreeVisible ? BarItemVisibility.Never : BarItemVisibility.Always;

            groupCheckItem.Visibility = visibility;
            gridSubItem.Visibility = visibility;
            showSharersItem.Visibility = visibility;
            filterItem.Visibility = visibility;
            exportItem.Visibility = visibility;
            positionTopItem.Visibility = visibility;

            GridView view = (GridView)gridControl.FocusedView;
            // Grid layout and sharer items only make sense while grouping is checked.
            bool enabled = groupCheckItem.Checked;
            gridSubItem.Enabled = enabled;
            showSharersItem.Enabled = enabled;
            // Export and position-to-top need a data row under focus, so a focused group row
            // disables both.
            enabled = view.IsDataRow(view.FocusedRowHandle);
            exportItem.Enabled = enabled;
            positionTopItem.Enabled = enabled;

            // Row export is enabled by whether RowArrays is loaded, whatever the focused row is.
            exportSubItem.Enabled = RowArrays != null;
            exportRowsItem.Enabled = RowArrays != null;
            ExportItem.Enabled = !IsTreeVisible;
            refreshItem.Enabled = !IsTreeVisible;
        }

        // collapses the entries and keeps the focused row visible.
        private void ResetGridView(object sender, ItemClickEventArgs e)
        {
            // The handle is saved before CollapseAllGroups, because collapsing can move the focus.
            int rowHandle = bandedGridView.FocusedRowHandle;

            if (IsTreeVisible)
            {
                tripTree.CollapseAll();
                return;
            }

            // BeginUpdate and EndUpdate wrap the collapse, refocus and scroll so the grid redraws
            // once.
            bandedGridView.BeginUpdate();
            bandedGridView.CollapseAllGroups();
            bandedGridView.FocusedRowHandle = rowHandle;
            bandedGridView.MakeRowVisible(rowHandle);
            bandedGridView.EndUpdate();
        }

        // called when row changes.
        private void OnFocusedRowChanged(Object sender, FocusedRowChangedEventArgs e)
        {
            // this event handles entry changes.
            UpdateSelectionRange(invalidate: true,
                                 updatePicture: false,
                                 updateForce: false,
                                 writeUserTripInfo: false,
                                 resetRange: true);
        }

        // Sets the currently selected entry.
        private void UpdateSelectionRange(bool invalidate,
                                          bool updatePicture,
                                          bool updateForce,
                                          bool writeUserTripInfo,
                                          bool resetRange = true)
        {
            // A local copy keeps every read below on the same array, even if sharedTrips is
            // replaced during the call.
            SharedTripInfo[] dataArrayLocal = sharedTrips;
            // With updateForce the clamping is skipped and the flags go straight to
            // InvalidSources.
            if (dataArrayLocal != null && !updateForce)
            {
                int rowHandle = bandedGridView.FocusedRowHandle;
                // Negative handles, such as group rows, skip the clamping.
                if (rowHandle >= 0)
                {
                    // keep the selected time inside the trip
                    if (SelectedEnd < dataArrayLocal[rowHandle].timeSpan.startDateTime)
                    {
                        SelectedFileId = dataArrayLocal[rowHandle].startFileID;
                        SelectedEnd = dataArrayLocal[rowHandle].timeSpan.startDateTime;
                    }
                    else if (SelectedEnd > dataArrayLocal[rowHandle].timeSpan.endDateTime)
                    {
                        SelectedFileId = dataArrayLocal[rowHandle].endFileID;
                        SelectedEnd = dataArrayLocal[rowHandle].timeSpan.endDateTime;
                    }

                    if (invalidate)
                    {
                        // resetRange sets both range ends to the trip start; otherwise only
                        // RangeStart is clamped into the trip, the same way as SelectedEnd, and
                        // RangeEnd is left alone.
                        if (resetRange)
                        {
                            // record value - overwrite both
                            RangeStart = RangeEnd = dataArrayLocal[rowHandle].timeSpan.startDateTime;
                        }
                        else if (RangeStart < dataArrayLocal[rowHandle].timeSpan.startDateTime)
                        {
                            RangeStart = dataArrayLocal[rowHandle].timeSpan.startDateTime;
                        }
                        else if (RangeStart > dataArrayLocal[rowHandle].timeSpan.endDateTime)
                        {
                            RangeStart = dataArrayLocal[rowHandle].timeSpan.endDateTime;
                        }
                    }
                }
            }

            // Without invalidate only the clamping runs, and the provider is not told.
            if (!invalidate) return;

            ((ITripsSelectorProvider)Shell.TripsSelector).InvalidSources(SourceChangeType.TripsSelection, Shell.Guid, updatePicture, updateForce, writeUserTripInfo);
        }

        // copies the selected rows to the clipboard.
        private void CopySelectedRows(object sender, ItemClickEventArgs e)
        {
            // In tree mode the tree copies its own content and no count popup appears.
            if (IsTreeVisible)
            {
                tripTree.CopyToClipboard();
                return;
            }

            // Returns the number of selected rows and their text, with each cell's text taken from
            // GetCellDisplayText.
            Tuple<int, string> result = GridViewExtenders.GetSelectedRowsAsText(bandedGridView, new GetCellTextDelegate(GetCellDisplayText));
            // With no rows selected the clipboard is left as it was.
            if (result.Item1 == 0) return;

            Clipboard.SetText(result.Item2);
            // The popup puts the copied row count into str_CopiedRows and adds a second line.
            AppState.MainWindow.ShowPopup(str_Info, string.Format(str_CopiedRows, result.Item1) + Environment.NewLine + StringDecoder.DecodeString("", 60276), PopupType.Info, null);
        }

        // called from the grid view when the cell values need changing in the items marked as unbound
        private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            int rowHandle;

            // While customTextEnabled is set, every cell goes to group formatting, which ignores
            // non-group rows, so data cells keep their default text.
            if (customTextEnabled)
            {
                FormatGroupDisplayText(sender, e);
                return;
            }

            // The list source index is turned into a view row handle before GetDescription looks
            // up the text.
            rowHandle = bandedGridView.GetRowHandle(e.ListSourceRowIndex);
            e.DisplayText = GetDescription(e.Column, rowHandle, Aga2Object);
        }

        // called from the grid view to get the text of a group row.
        private void FormatGroupDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (!e.IsForGroupRow) return;

            GridView view = (GridView)sender;

            // Once any group row has failed, every later one shows str_Error without retrying,
            // because nothing here clears hasFailed.
            if (hasFailed)
            {
                e.DisplayText = str_Error;
                return;
            }

            try
            {
                // A column whose Tag is not a SharerTag makes this cast throw, and the catch then
                // sets hasFailed.
                SharerTag tag = (SharerTag)e.Column.Tag;

                int index = tag.Trip.creationIndex;

                // Following first children down from the group row reaches its first data row,
                // whose trip gives the start, e.g. group → subgroup → row 4 yields handle 4.
                int groupRowHandleStart = e.GroupRowHandle;

                // id is on start of trip
                while (view.IsGroupRow(groupRowHandleStart))
                {
                    groupRowHandleStart = view.GetChildRowHandle(groupRowHandleStart, 0);
                }

                // Following last children down instead reaches the group's last data row, whose
                // trip gives the end time and end file.
                int startRow = e.GroupRowHandle;

                while (view.IsGroupRow(startRow))
                {
                    int childCount = view.GetChildRowCount(startRow);
                    startRow = view.GetChildRowHandle(startRow, childCount - 1);
                }

                // A selected group row uses the tag's SelectedColor and an unselected one uses its
                // NormalColor.
                var selected = view.IsRowSelected(e.GroupRowHandle);

                // The first element of the module's local settings supplies the three view formats
                // and the date format.
                var settings = (ModComSettings)Shell.GetMySettings(SettingsType.SerializableDataForReferenceOnly,
                                                                   ElementType.Module,
                                                                   default(Guid),
                                                                   InheritType.Local)[0];

                // select text format.
                string stringFormat = string.Empty;

                // If no view item is checked, the format stays empty and the group row shows empty
                // text.
                if (shortViewItem.Checked)
                {
                    stringFormat = settings.shortViewFormat;
                }
                else if (normalViewItem.Checked)
                {
                    stringFormat = settings.normalViewFormat;
                }
                else if (detailViewItem.Checked)
                {
                    stringFormat = settings.detailViewFormat;
                }

                // Row handles index sharedTrips directly; a handle past its end throws and lands
                // in the catch.
                var start = sharedTrips[groupRowHandleStart];
                var end = sharedTrips[startRow];

                int color = selected ? tag.SelectedColor : tag.NormalColor;

                // A file id's top byte minus one indexes ImplementNames, and its low 24 bits are
                // shown as the id, e.g. 0x03000010 gives ImplementNames[2] and 16. Times are
                // converted to local time first. {9} wraps the group's child count the same way
                // {2} wraps the text, using the grey text colour.
                e.DisplayText = string.Format(stringFormat,
                                              // clear text
                                              e.Column.Caption,                                                       // {0} :: Column caption.
                                              e.Value,                                                                // {1} :: Value displayed.
                                              // coloured text
                                              StringDecoder.DecodeString("", 60780) + color.ToString(StringDecoder.DecodeString("", 59725)) +
                                              StringDecoder.DecodeString("", 61954) + TextTable[index, groupRowHandleStart] +
                                              StringDecoder.DecodeString("", 58003),                                   // {2} :: Coloured text.
                                              start.timeSpan.startDateTime.ToLocalTime().ToString(settings.dateTimeFormat), // {3} :: Start time.
                                              end.timeSpan.endDateTime.ToLocalTime().ToString(settings.dateTimeFormat),     // {4} :: End time.
                                              ImplementNames[(start.startFileID >> 24) - 1],                           // {5} :: Start type.
                                              ImplementNames[(end.endFileID >> 24) - 1],                               // {6} :: End type.
                                              start.startFileID & 0x00ffffff,                                          // {7} :: Start File ID.
                                              end.endFileID & 0x00ffffff,                                              // {8} :: End File ID.
                                              StringDecoder.DecodeString("", 60780) + SystemColors.GrayText.ToArgb().ToString(StringDecoder.DecodeString("", 59725)) +
                                              StringDecoder.DecodeString("", 61954) + view.GetChildRowCount(e.GroupRowHandle).ToString() +
                                              StringDecoder.DecodeString("", 58003));                                  // {9} :: Row count.
            }
            catch
            {
                // Any exception in the block, such as a bad cast or an index out of range, sets
                // hasFailed.
                hasFailed = true;
                e.DisplayText = str_Error;
            }
        }
    }
}
