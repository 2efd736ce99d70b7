/*
 * Applies a new trips state to the panel and keeps the trip grid's focus in step with the selected
 * file. ApplyTripsState sets toolbar items and tree/grid visibility and shows a progress message
 * for busy or unfinished area calculation. It then decides whether endpoints changed, using the
 * analysis guid and SharersEqual, and picks the starting selection from the endpoint setting.
 * Last, it rebuilds the grid through BuildGridLayout and calls RefreshTrips and
 * RefreshColumnsEditor. FocusRowByFileId moves focus to the trip containing a file id. Both detach
 * OnFocusedRowChanged around programmatic focus changes and share sharedTrips, SelectedFileId,
 * SelectedEnd and RangeStart.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.Utils.Controls;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : AGInterfaces.UI.ModuleControl
    {

        #region Equals

        /// <summary>
        /// Compares sharer arrays by position. The same reference, including both null, counts as
        /// equal; one null does not. Otherwise lengths must match and each element must equal the
        /// one at the same index, so [A,B] and [B,A] differ.
        /// </summary>
        private bool SharersEqual(SharerInfo[] prev, SharerInfo[] actual)
        {
            if (prev == actual) return true;
            if (prev == null || actual == null) return false;
            if (prev.Length != actual.Length) return false;
            // Where keeps elements that differ from their counterpart at the same index, and any
            // such element makes the arrays unequal.
            return !prev.Where((elem, i) => !elem.Equals(actual[i])).Any();
        }

        #endregion Equals

        #region Stage filter highlight

        /// <summary>
        /// Highlights the stages editor when some stages are unchecked.
        /// </summary>        
        /// <param name="force">whether to apply the color even if the editor already looks up to date</param>
        private void RefreshAppearance(bool force = false)
        {
            // Works only while CollapseItem is checked; otherwise the current background is left
            // unchanged, whatever the stage states are.
            if (!this.CollapseItem.Checked)
            {
                return;
            }
            bool hasErrors = false;
            {
                DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection items = StageCheckList.Items;
                // Stops at the first unchecked stage; Indeterminate items do not count as
                // unchecked.
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].CheckState == CheckState.Unchecked)
                    {
                        hasErrors = true;
                        if (hasErrors)
                        {
                            break;
                        }
                    }
                }
            }
            DevExpress.Utils.AppearanceObject app = backColorEdit.Appearance;
            if (hasErrors)
            {
                // Without force, a non-empty background is taken as already highlighted, so the
                // skin color is not looked up again.
                if (!force)
                {
                    if (app.BackColor != System.Drawing.Color.Empty)
                    {
                        return;
                    }
                }
                // The tint follows the current skin's Window color, mixed toward red by the
                // mixedColor extender with 80, so it suits the active look and feel.
                System.Drawing.Color color = DevExpress.Skins.CommonSkins.GetSkin(gridControl.LookAndFeel).Colors[DevExpress.Skins.CommonColors.Window];
                app.BackColor = color.mixedColor(System.Drawing.Color.Red, 80);
            }
            else
            {
                if (!force)
                {
                    // Without force, an already empty background needs no reset.
                    if (app.BackColor == System.Drawing.Color.Empty)
                    {
                        return;
                    }
                }
                // Color.Empty returns the editor to its default appearance.
                app.BackColor = System.Drawing.Color.Empty;
            }
        }

        #endregion Stage filter highlight

        #region Update Grid

        /// <summary>
        /// Focuses the grid row whose trip spans fileID. A negative fileID means the file is found
        /// by dateTime instead. If the current row already holds the file and clearSelection is
        /// false, only scrolling and the selected values change.
        /// </summary>
        internal void FocusRowByFileId(int fileID, DateTime dateTime, int[] actualFilesIDs, System.DateTime[] actualEndDateTimes, bool clearSelection, bool actionCallGridUpdate)
        {
            if (this.sharedTrips == null)
            {
                return;
            }
            if (fileID < 0)
            {
                // actualEndDateTimes and actualFilesIDs are read as parallel arrays: the nearest
                // time index picks the file id at that same index. A negative index ends the call.
                int index = AutoGRAPHShell.Extenders.OtherExtenders.getIndexByDateTime(actualEndDateTimes, dateTime, AGInterfaces.PositionType.Nearest);
                if (index < 0) return;
                fileID = actualFilesIDs[index];
            }
            int rowHandle = this.bandedGridView.FocusedRowHandle;
            // Row handles are used directly as indices into sharedTrips, so they must match.
            // Example: a focused trip with startFileID 10 and endFileID 20 keeps focus for fileID
            // 15.
            if (!clearSelection && rowHandle >= 0
                && this.sharedTrips[rowHandle].startFileID <= fileID && fileID <= this.sharedTrips[rowHandle].endFileID)
            {
                this.bandedGridView.MakeRowVisible(rowHandle);
                this.SelectedFileId = fileID;
                this.SelectedEnd = dateTime;
                return;
            }
            // Nearest lookup; a negative result means no row could be found, and nothing changes.
            int newRowHandle = this.FindFileIndex(this.sharedTrips, fileID, AGInterfaces.PositionType.Nearest);
            if (newRowHandle < 0)
            {
                return;
            }
            // Focus is read again so the later comparison shows whether the focused row really
            // moved.
            rowHandle = this.bandedGridView.FocusedRowHandle;
            // The handler is detached so setting focus and selection here does not fire
            // OnFocusedRowChanged. It is attached again after SelectedFileId and SelectedEnd hold
            // the new values.
            this.bandedGridView.FocusedRowChanged -= this.OnFocusedRowChanged;
            this.bandedGridView.ClearSelection();
            this.bandedGridView.FocusedRowHandle = newRowHandle;
            this.bandedGridView.SelectRow(newRowHandle);
            this.SelectedFileId = fileID;
            this.SelectedEnd = dateTime;
            this.bandedGridView.FocusedRowChanged += this.OnFocusedRowChanged;
            // The first argument is true only when the focused row changed.
            this.UpdateSelectionRange(rowHandle != this.bandedGridView.FocusedRowHandle, actionCallGridUpdate, false, true, true);
        }


        #endregion Update Grid

        #region Subscription

        /// <summary>
        /// Disposes the pending data subscription.
        /// </summary>
        internal void DisposeSubscription()
        {
            // Clearing the reference after Dispose makes a second call do nothing.
            if (Aga2Object != null)
            {
                Aga2Object.Dispose();
                Aga2Object = null;
            }
        }

        #endregion Subscription

        /// <summary>
        /// Takes a fresh trips state, shows the right controls and status, sets the starting
        /// selection unless keepPosition is set, and rebuilds the grid. BuildGridLayout stores the
        /// passed data in the panel's fields.
        /// </summary>
        internal void ApplyTripsState(AGInterfaces.IAutoGRAPHShell shell, bool isBusy, bool isTreeVisible, AutoGRAPHShell.Modules.TripsSelector.AreaCalcResult calcResult, AGInterfaces.DevPrmsGroupInfo[] devPrmsGroups, AGInterfaces.DataArrays dataArrays, System.Collections.Generic.SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> devSwitchPrmStatusDict
            , AGInterfaces.DevSwitchPrmStatusInfo[] defaultDevSwitchPrmStatus, AGInterfaces.DevSwitchPrmStatusInfo[] newDevSwitchPrmStatus
            , AGInterfaces.AddressDisplayPriority addressPriority, bool hasAddressInfo, System.Guid analysisGuid, AGInterfaces.SharerInfo[] sharersInfo, System.Array[] rowArrays
            , System.Array sharedArray, AGInterfaces.SharedTripInfo[] sharedTripsInfo, Array dataRowsArray, string[,] textTable, AGInterfaces.ImplementInfo[] implements
            , AGInterfaces.ImplementInfo[] implementsAreaTwo, string[] implementNames, bool keepPosition, AutoGRAPHShell.Modules.TripsSelector.ModIndSettings.Position endpoint, bool force, bool clearSelection = true)
        {
            this.IsBusy = isBusy;
            this.IsTreeVisible = isTreeVisible;
            this.areaCalcResult = calcResult;
            // Tree mode shows only AreaGroupingBarItem; the grid-only items are shown in grid
            // mode.
            this.popupEditItem.Visibility = (!isTreeVisible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            this.AreaGroupingBarItem.Visibility = (isTreeVisible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            this.CollapseItem.Visibility = (!isTreeVisible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            this.AutoSelectItem.Visibility = (!isTreeVisible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            this.columnResizeItem.Visibility = (!isTreeVisible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            this.SortItem.Visibility = (!isTreeVisible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never);
            this.tripTree.Visible = isTreeVisible;
            this.gridControl.Visible = !isTreeVisible;
            {
                // Busy takes precedence: the out-of-memory text is shown whatever calcResult is.
                if (isBusy)
                {
                    this.progressPanel.Description = str_OutOfMemory;
                    this.progressPanel.Visible = true;
                    this.progressPanel.BringToFront();
                }
                else
                {
                    AutoGRAPHShell.Modules.TripsSelector.AreaCalcResult e = calcResult;
                    switch (e)
                    {
                    case AutoGRAPHShell.Modules.TripsSelector.AreaCalcResult.linkAreaSelector:
                        this.progressPanel.Description = str_LinkGFSelector;
                        this.progressPanel.Visible = true;
                        this.progressPanel.BringToFront();
                        break;
                    case AutoGRAPHShell.Modules.TripsSelector.AreaCalcResult.chooseGeoFences:
                        this.progressPanel.Description = str_ChooseGeoFences;
                        this.progressPanel.Visible = true;
                        this.progressPanel.BringToFront();
                        break;
                    case AutoGRAPHShell.Modules.TripsSelector.AreaCalcResult.setOption:
                        this.progressPanel.Description = str_SetOption;
                        this.progressPanel.Visible = true;
                        this.progressPanel.BringToFront();
                        break;
                    case AutoGRAPHShell.Modules.TripsSelector.AreaCalcResult.setImplement:
                        this.progressPanel.Description = str_SetImplement;
                        this.progressPanel.Visible = true;
                        this.progressPanel.BringToFront();
                        break;
                    // Every other result hides the panel and clears its text.
                    default:
                        this.progressPanel.Visible = false;
                        this.progressPanel.Description = null;
                        break;
                    }
                }
            }
            // Columns may be resized and moved when columnResizeItem is unchecked or SortItem is
            // checked.
            this.bandedGridView.OptionsCustomization.AllowColumnResizing = (!this.columnResizeItem.Checked || this.SortItem.Checked);
            this.bandedGridView.OptionsCustomization.AllowColumnMoving = this.bandedGridView.OptionsCustomization.AllowBandMoving = (!this.columnResizeItem.Checked || this.SortItem.Checked);
            // Must run before deviceGuid is overwritten below, or a change of analysis would never
            // be seen.
            bool isFullSchemeChanged = this.deviceGuid != analysisGuid;
            // Endpoints are rebuilt on force, a new analysis guid, or changed sharers.
            // RefreshAppearance is called without force, so it only repaints when the highlight
            // state flips.
            bool needUpdateEndpoints = force || isFullSchemeChanged || !this.SharersEqual(sharersInfo, this.Sharers);
            if (needUpdateEndpoints)
            {
                this.RefreshAppearance();
            }
            this.deviceGuid = analysisGuid;
            // SuppressReload is a one-shot flag: it skips reloading FixedBands for this call and
            // is then reset.
            if (!SuppressReload)
            {
                this.FixedBands = this.GetFixedBandsForGroup(analysisGuid);
            }
            else
            {
                SuppressReload = false;
            }
            if (!keepPosition)
            {
                switch (endpoint)
                {
                // BEGINNING selects the first trip's start. With no trips it falls back to file 0
                // and DateTime.MinValue.
                case ModIndSettings.Position.BEGINNING:
                    if (sharedTripsInfo != null && sharedTripsInfo.Length > 0)
                    {
                        SelectedFileId = sharedTripsInfo.First().startFileID;
                        RangeStart = SelectedEnd = sharedTripsInfo.First().timeSpan.startDateTime;
                    }
                    else
                    {
                        SelectedFileId = 0;
                        RangeStart = SelectedEnd = DateTime.MinValue;
                    }
                    break;
                // END selects the last trip's start file and start time, not its end. With no
                // trips both go to their maximum values.
                case ModIndSettings.Position.END:
                    if (sharedTripsInfo != null && sharedTripsInfo.Length > 0)
                    {
                        SelectedFileId = sharedTripsInfo.Last().startFileID;
                        RangeStart = SelectedEnd = sharedTripsInfo.Last().timeSpan.startDateTime;
                    }
                    else
                    {
                        SelectedFileId = int.MaxValue;
                        RangeStart = SelectedEnd = DateTime.MaxValue;
                    }
                    break;
                // RECENT selects the last trip's end, with the range starting at that trip's
                // start.
                case ModIndSettings.Position.RECENT:
                    if (sharedTripsInfo != null && sharedTripsInfo.Length > 0)
                    {
                        SelectedFileId = sharedTripsInfo.Last().endFileID;
                        SelectedEnd = sharedTripsInfo.Last().timeSpan.endDateTime;
                        RangeStart = sharedTripsInfo.Last().timeSpan.startDateTime;
                    }
                    else
                    {
                        SelectedFileId = int.MaxValue;
                        RangeStart = SelectedEnd = DateTime.MaxValue;
                    }
                    break;                
                // LAST_TIME resolves to RECENT or BEGINNING and rewrites endpoint, so RefreshTrips
                // receives the resolved mode. The time tested comes from dataArrays.tripsInfo,
                // while the selection comes from sharedTripsInfo.
                case ModIndSettings.Position.LAST_TIME:
                    if (sharedTripsInfo != null && sharedTripsInfo.Length > 0)
                    {
                        // Kind Unspecified makes ConvertTimeToUtc read the value as a time in the
                        // data's time zone.
                        DateTime date2 = new DateTime(dataArrays.tripsInfo.Last().timeSpanBySharer.endDateTime.Ticks, DateTimeKind.Unspecified);
                        // ConvertTimeToUtc throws for a time skipped by a clock change, so such a
                        // time is moved to one second before its hour. For example, 02:30 in a gap
                        // becomes 01:59:59.
                        if (dataArrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(date2))
                        {
                            date2 = date2.Date.AddHours(date2.Hour);
                            date2 = date2.AddSeconds(-1);
                        }
                        date2 = TimeZoneInfo.ConvertTimeToUtc(date2, dataArrays.computeInfo.initInfo.timeZoneInfo);
                        // Example: if the last trip ends at 10:20 UTC and it is now 11:00 UTC,
                        // 10:00 < 10:20, so RECENT is chosen. At 11:30 UTC, BEGINNING is chosen.
                        if (DateTime.UtcNow.AddHours(-1) < date2)
                        {
                            endpoint = ModIndSettings.Position.RECENT;
                            SelectedFileId = sharedTripsInfo.Last().endFileID;
                            SelectedEnd = sharedTripsInfo.Last().timeSpan.endDateTime;
                            // Unlike plain RECENT, the range here starts at the first trip.
                            RangeStart = sharedTripsInfo.First().timeSpan.startDateTime;
                        }
                        else
                        {
                            endpoint = ModIndSettings.Position.BEGINNING;
                            SelectedFileId = sharedTripsInfo.First().startFileID;
                            RangeStart = SelectedEnd = sharedTripsInfo.First().timeSpan.startDateTime;
                        }
                    }
                    else
                    {
                        SelectedFileId = int.MaxValue;
                        RangeStart = SelectedEnd = DateTime.MaxValue;
                    }
                    break;
                default:
                    break;
                }
            }

            // The focused row is captured before the data source is cleared, so RefreshTrips can
            // compare against it.
            int rowHandle = this.bandedGridView.FocusedRowHandle;
            // Detached so clearing the data source does not fire OnFocusedRowChanged.
            this.bandedGridView.FocusedRowChanged -= OnFocusedRowChanged;
            gridControl.DataSource = null;
            this.bandedGridView.FocusedRowChanged += OnFocusedRowChanged;
            // The out arguments write the new state back into this panel's fields, including
            // sharedTrips and Sharers, which the next call compares against.
            this.BuildGridLayout(shell, gridControl, FirstIndex, LastIndex, columnResizeItem.Checked, needUpdateEndpoints, devPrmsGroups, dataArrays, devSwitchPrmStatusDict, defaultDevSwitchPrmStatus, newDevSwitchPrmStatus
                , addressPriority, hasAddressInfo, sharersInfo, rowArrays, sharedArray, sharedTripsInfo, dataRowsArray, textTable, implements, implementsAreaTwo, implementNames, out this.dataArrays, out StatusesByGroup, out FixedStatuses, out AlternateStatuses, out AddressPriority, out HasAddressInfo, out Sharers, out RowArrays, out SharedArray, out sharedTrips, out DataRowsArray, out TextTable, out Implements, out ImplementsAreaTwo, out ImplementNames, out CurrentPrm, FilterText, AddValueMode, out ParamFlags, ref ImageSize);
            // Runs after the grid is rebuilt, so the chosen selection and endpoint are applied to
            // the new rows.
            this.RefreshTrips(keepPosition, endpoint, SelectedFileId, SelectedEnd, clearSelection, rowHandle);
            this.RefreshColumnsEditor();
        }
    }
}
