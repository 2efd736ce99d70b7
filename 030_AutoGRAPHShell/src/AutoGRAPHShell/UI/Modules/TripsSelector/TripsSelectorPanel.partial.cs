/*
 * Applies a computed trip result to the trips selector panel. It sets toolbar visibility, the
 * loading overlay message, grid customization options and the starting focus position, then
 * rebuilds and refreshes the banded trips grid. ApplyTripsSelection compares the incoming compute
 * ID and sharer set with the stored DeviceId and sharers to decide whether trips changed.
 * RebuildTripsGrid then refills the shared fields, such as sharedTrips and sharers, that
 * SelectTripAtFile later reads to move focus to the trip covering a file ID. While focus is
 * changed programmatically, the FocusedRowChanged handler is detached. UpdateSharerHighlight tints
 * the sharer popup when any sharer is unchecked, and DisposeSubscription releases the held
 * subscription.
 */
using AGInterfaces.Extenders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel
    {
        /// <summary>
        /// Applies one compute result to the panel, and the order of steps matters. DeviceId is
        /// compared with computeID before it is overwritten. The grid data source is cleared before
        /// RebuildTripsGrid replaces every out field. RefreshTrips then receives the activeIndex
        /// and CurrentTime chosen here, or the current ones when keepPosition is set.
        /// </summary>
        internal void ApplyTripsSelection(AGInterfaces.IAutoGRAPHShell shell, bool isOutOfMemory, bool isAreaMode,
            AreaCalcResult calcArea, AGInterfaces.DevPrmsGroupInfo[] allDevPrmInfo,
            AGInterfaces.DataArrays da, SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> devSwitchPrmStatusInfoArray,
            AGInterfaces.DevSwitchPrmStatusInfo[] boolDevSwitchPrmStatusInfoArray, AGInterfaces.DevSwitchPrmStatusInfo[] accelDevSwitchPrmStatusInfoArray,
            AGInterfaces.AddressDisplayPriority addressDisplayPriority, bool isReadAddress,
            Guid computeID, AGInterfaces.SharerInfo[] sharerInfoArray, Array[] computedDataArray,
            Array computedPreLastArray, AGInterfaces.SharedTripInfo[] tripChangesInfo,
            Array calculateColumnArray, string[,] favCalcData, AGInterfaces.ImplementInfo[] hardBrakingImplementInfoArray,
            AGInterfaces.ImplementInfo[] standStillImplementInfoArray, string[] xy, bool keepPosition,
            ModIndSettings.Position startEndPositionCod, bool forceLoad, bool isNeededToClearSelection = true)
        {
            IsLoaded = isOutOfMemory;
            IsVisibleState = isAreaMode;
            AreaResult = calcArea;

            // Area mode shows only the area grouping editor and hides the grouping, show-all and
            // column-visibility items; normal mode shows the opposite set.
            if (isAreaMode)
            {
                areaGroupBarItem.Visibility = BarItemVisibility.Never;
                AreaGroupingEdit.Visibility = BarItemVisibility.Always;
                areaGroupItem.Visibility = BarItemVisibility.Never;
                groupByItem.Visibility = BarItemVisibility.Never;
                ShowAllItem.Visibility = BarItemVisibility.Never;
                ColumnsVisibleItem.Visibility = BarItemVisibility.Never;
            }
            else
            {
                areaGroupBarItem.Visibility = BarItemVisibility.Always;
                AreaGroupingEdit.Visibility = BarItemVisibility.Never;
                areaGroupItem.Visibility = BarItemVisibility.Always;
                groupByItem.Visibility = BarItemVisibility.Always;
                ShowAllItem.Visibility = BarItemVisibility.Always;
                ColumnsVisibleItem.Visibility = BarItemVisibility.Always;
            }

            // Exactly one of the tree list (area mode) and the trips grid (normal mode) is
            // visible.
            treeList.Visible = isAreaMode;
            TripsGrid.Visible = !isAreaMode;

            // The out-of-memory message takes precedence over any area calculation status.
            if (isOutOfMemory)
            {
                loadingPanel.Description = str_OutOfMemory;
                loadingPanel.Visible = true;
                loadingPanel.BringToFront();
            }
            else
            {
                // Each Need* status keeps the overlay on top with its own prompt. Any other result
                // hides the overlay and clears its text.
                switch (calcArea)
                {
                    case AreaCalcResult.NeedLinkGeoFenceSelector:
                        loadingPanel.Description = str_LinkGFSelector;
                        loadingPanel.Visible = true;
                        loadingPanel.BringToFront();
                        break;
                    case AreaCalcResult.NeedChooseGeoFences:
                        loadingPanel.Description = str_ChooseGeoFences;
                        loadingPanel.Visible = true;
                        loadingPanel.BringToFront();
                        break;
                    case AreaCalcResult.NeedSetOption:
                        loadingPanel.Description = str_SetOption;
                        loadingPanel.Visible = true;
                        loadingPanel.BringToFront();
                        break;
                    case AreaCalcResult.NeedSetImplement:
                        loadingPanel.Description = str_SetImplement;
                        loadingPanel.Visible = true;
                        loadingPanel.BringToFront();
                        break;
                    default:
                        loadingPanel.Visible = false;
                        loadingPanel.Description = null;
                        break;
                }
            }

            // Columns and bands can be resized or moved unless show-all is checked without the
            // columns-visible toggle. For example, ShowAllItem checked and ColumnsVisibleItem
            // unchecked gives false.
            bool allowCustomization = !ShowAllItem.Checked || ColumnsVisibleItem.Checked;
            bandedGridView.OptionsCustomization.AllowColumnResizing = allowCustomization;
            bandedGridView.OptionsCustomization.AllowColumnMoving = allowCustomization;
            bandedGridView.OptionsCustomization.AllowBandMoving = allowCustomization;

            // Trips count as changed when a different compute ID arrives, a reload is forced, or
            // the sharer set differs from the one stored by the previous rebuild. The stored
            // sharers must be read here, before RebuildTripsGrid overwrites them.
            bool wereTripsChanged = computeID != DeviceId || forceLoad
                || !sharersEqual(sharerInfoArray, sharers);
            if (wereTripsChanged)
            {
                // Called without force, so the popup tint is only rewritten when it disagrees with
                // the current check state.
                UpdateSharerHighlight(false);
            }
            DeviceId = computeID;

            // When IsDirty is set, the current fixed bands are kept for this one pass and the flag
            // is reset. The next call then reloads the bands for the compute ID.
            if (!IsDirty)
            {
                FixedBands = GetBandsForGroup(computeID);
            }
            else
            {
                IsDirty = false;
            }

            // Chooses the starting trip and time from tripChangesInfo. With keepPosition, the
            // existing activeIndex and CurrentTime pass through unchanged.
            if (!keepPosition)
            {
                switch (startEndPositionCod)
                {
                    case ModIndSettings.Position.FIRST:
                        if ((tripChangesInfo != null) && (tripChangesInfo.Length > 0))
                        {
                            this.activeIndex = tripChangesInfo.First().startFileID;
                            this.RangeStart = this.CurrentTime = tripChangesInfo.First().timeSpan.startDateTime;
                        }
                        else
                        {
                            // With no trips, FIRST falls back to index 0 and the earliest date,
                            // while LAST, FIRSTLAST and NEW use int.MaxValue and
                            // DateTime.MaxValue.
                            this.activeIndex = 0;
                            this.RangeStart = this.CurrentTime = DateTime.MinValue;
                        }
                        break;
                    case ModIndSettings.Position.LAST:
                        if ((tripChangesInfo != null) && (tripChangesInfo.Length > 0))
                        {
                            this.activeIndex = tripChangesInfo.Last().startFileID;
                            this.RangeStart = this.CurrentTime = tripChangesInfo.Last().timeSpan.startDateTime;
                        }
                        else
                        {
                            this.activeIndex = int.MaxValue;
                            this.RangeStart = this.CurrentTime = DateTime.MaxValue;
                        }
                        break;
                    // Focuses the end of the last trip, with RangeStart at that same trip's start,
                    // so the range covers just the last trip.
                    case ModIndSettings.Position.FIRSTLAST:
                        if ((tripChangesInfo != null) && (tripChangesInfo.Length > 0))
                        {
                            this.activeIndex = tripChangesInfo.Last().endFileID;
                            this.CurrentTime = tripChangesInfo.Last().timeSpan.endDateTime;
                            this.RangeStart = tripChangesInfo.Last().timeSpan.startDateTime;
                        }
                        else
                        {
                            this.activeIndex = int.MaxValue;
                            this.RangeStart = this.CurrentTime = DateTime.MaxValue;
                        }
                        break;
                    // Chooses FIRSTLAST or FIRST by whether the last trip ended within the past
                    // hour. It rewrites startEndPositionCod so that RefreshTrips receives the
                    // chosen mode.
                    case ModIndSettings.Position.NEW:
                        if ((tripChangesInfo != null) && (tripChangesInfo.Length > 0))
                        {
                            // The end time comes from da.tripsInfo, not from tripChangesInfo. Its
                            // ticks are re-read as an unspecified wall-clock time in the compute's
                            // time zone.
                            var lastTrip = da.tripsInfo.Last().timeSpanBySharer.endDateTime;
                            var lastTripTimeZoneCorrected = new DateTime(lastTrip.Ticks, DateTimeKind.Unspecified);
                            // TimeZoneInfo.ConvertTimeToUtc rejects a time inside a
                            // daylight-saving gap, so such a time is moved to one second before
                            // its hour. For example, 02:30 in a 02:00–03:00 gap becomes 01:59:59.
                            if (da.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(lastTripTimeZoneCorrected))
                            {
                                lastTripTimeZoneCorrected = lastTripTimeZoneCorrected.Date.AddHours(lastTripTimeZoneCorrected.Hour).AddSeconds(-1);
                            }
                            var lastTripTimeZoneCorrectedUTC = TimeZoneInfo.ConvertTimeToUtc(lastTripTimeZoneCorrected, da.computeInfo.initInfo.timeZoneInfo);
                            // For example, a last trip that ended 20 minutes ago falls after
                            // UtcNow minus one hour, so FIRSTLAST is chosen. In that case
                            // RangeStart is the first trip's start, so the range spans all trips.
                            if (DateTime.UtcNow.AddHours(-1) < lastTripTimeZoneCorrectedUTC)
                            {
                                startEndPositionCod = ModIndSettings.Position.FIRSTLAST;
                                this.activeIndex = tripChangesInfo.Last().endFileID;
                                this.CurrentTime = tripChangesInfo.Last().timeSpan.endDateTime;
                                this.RangeStart = tripChangesInfo.First().timeSpan.startDateTime;
                            }
                            else
                            {
                                startEndPositionCod = ModIndSettings.Position.FIRST;
                                this.activeIndex = tripChangesInfo.First().startFileID;
                                this.RangeStart = this.CurrentTime = tripChangesInfo.First().timeSpan.startDateTime;
                            }
                        }
                        else
                        {
                            this.activeIndex = int.MaxValue;
                            this.RangeStart = this.CurrentTime = DateTime.MaxValue;
                        }
                        break;
                    default:
                        break;
                }
            }

            // Captured before the data source is cleared so that RefreshTrips can restore or
            // compare the earlier focus.
            int oldFocusedRowHandle = bandedGridView.FocusedRowHandle;
            // Clearing the data source with the handler detached keeps that reset from running
            // focus handling. The handler is reattached before the rebuild, so focus changes
            // during the rebuild do reach it.
            bandedGridView.FocusedRowChanged -= OnFocusedRowChanged;
            TripsGrid.DataSource = null;
            bandedGridView.FocusedRowChanged += OnFocusedRowChanged;
            // Recomputes the grid and writes every out field the panel keeps, which the other
            // methods here read. panelSize is passed by ref so the rebuild can adjust it.
            RebuildTripsGrid(shell, TripsGrid, bandCount, columnCount, ShowAllItem.Checked, wereTripsChanged,
                allDevPrmInfo, da, devSwitchPrmStatusInfoArray, boolDevSwitchPrmStatusInfoArray, accelDevSwitchPrmStatusInfoArray,
                addressDisplayPriority, isReadAddress, sharerInfoArray, computedDataArray, computedPreLastArray, tripChangesInfo,
                calculateColumnArray, favCalcData, hardBrakingImplementInfoArray, standStillImplementInfoArray, xy,
                out dataArrays, out statusesByGroup, out SwitchStatuses, out SwitchStatusesAlt,
                out addressPriority, out IsAddressed, out sharers, out sharerArrays, out sharerArray,
                out sharedTrips, out sharedTripArray, out NameGrid, out implements,
                out AreaTwoImplements, out implementNames, out devPrm, lastSearchText, addValueType,
                out footerFlags, ref panelSize);
            RefreshTrips(keepPosition, startEndPositionCod, this.activeIndex, this.CurrentTime, isNeededToClearSelection, oldFocusedRowHandle);
            RefreshEditFormColumns();
        }

        /// <summary>
        /// Only acts when area grouping is checked. Any unchecked sharer tints the popup by mixing
        /// the skin's window colour with red at weight 80; otherwise the tint is cleared. Without
        /// force, the method returns early when the colour already matches the state.
        /// </summary>
        private void UpdateSharerHighlight(bool force = false)
        {
            if (!areaGroupItem.Checked)
            {
                return;
            }

            bool hasUnchecked = false;
            CheckedListBoxItemCollection items = sharerCheckList.Items;
            for (int n = 0; n < items.Count; n++)
            {
                if (items[n].CheckState == System.Windows.Forms.CheckState.Unchecked)
                {
                    hasUnchecked = true;
                    break;
                }
            }

            var appearanceObject = popupEditRepository.Appearance;
            if (hasUnchecked)
            {
                if (!force && appearanceObject.BackColor != System.Drawing.Color.Empty)
                {
                    return;
                }
                System.Drawing.Color windowColor = CommonSkins.GetSkin(TripsGrid.LookAndFeel).Colors[CommonColors.Window];
                appearanceObject.BackColor = ColorExtenders.mixedColor(windowColor, System.Drawing.Color.Red, 80);
                return;
            }

            if (!force && appearanceObject.BackColor == System.Drawing.Color.Empty)
            {
                return;
            }
            appearanceObject.BackColor = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// A negative fileID is resolved through dateTimes and fileIDs. The index found for
        /// dateTime with TTO_Previous selects the file ID, and a negative index ends the call.
        /// </summary>
        internal void SelectTripAtFile(int fileID, DateTime dateTime, int[] fileIDs, DateTime[] dateTimes, bool forceLoad, bool raiseSelectionEvent)
        {
            // There is nothing to select until a rebuild has filled sharedTrips.
            if (sharedTrips == null)
            {
                return;
            }

            if (fileID < 0)
            {
                var previousIndexByFileIDs = OtherExtenders.getIndexByDateTime(dateTimes, dateTime, AGInterfaces.PositionType.TTO_Previous);
                if (previousIndexByFileIDs < 0)
                {
                    return;
                }
                fileID = fileIDs[previousIndexByFileIDs];
            }

            int currentRowHandle = bandedGridView.FocusedRowHandle;
            // Fast path: when the focused row's trip already covers fileID, with both bounds
            // inclusive, the row is only scrolled into view and activeIndex and CurrentTime are
            // updated. No notification is raised. Row handles are used directly as indexes into
            // sharedTrips.
            if (!forceLoad && currentRowHandle >= 0 && sharedTrips[currentRowHandle].startFileID <= fileID && fileID <= sharedTrips[currentRowHandle].endFileID)
            {
                bandedGridView.MakeRowVisible(currentRowHandle);
                activeIndex = fileID;

                this.CurrentTime = dateTime;

                return;
            }

            // If no trip is found for the file ID, focus and selection are left untouched.
            int focusedRowHandle = FindTripByFileId(sharedTrips, fileID, AGInterfaces.PositionType.TTO_Previous);
            if (focusedRowHandle < 0)
            {
                return;
            }

            var prevFocusedRowHandle = bandedGridView.FocusedRowHandle;
            // Detached so that the programmatic focus and selection change skips
            // OnFocusedRowChanged. This method raises NotifySourcesChanged itself once the change
            // is done.
            bandedGridView.FocusedRowChanged -= OnFocusedRowChanged;
            bandedGridView.ClearSelection();
            bandedGridView.FocusedRowHandle = focusedRowHandle;
            bandedGridView.SelectRow(focusedRowHandle);

            activeIndex = fileID;

            this.CurrentTime = dateTime;

            bandedGridView.FocusedRowChanged += OnFocusedRowChanged;

            var focusedRowHandleOrdered = bandedGridView.FocusedRowHandle;
            // The first argument is true only when the focused row really moved, compared with the
            // handle read back after assignment.
            NotifySourcesChanged(prevFocusedRowHandle != focusedRowHandleOrdered, raiseSelectionEvent, false, true, true);
        }

        /// <summary>
        /// Nulls the field after disposing, so a second call does nothing.
        /// </summary>
        internal void DisposeSubscription()
        {
            if (subscription != null)
            {
                subscription.Dispose();
                subscription = null;
            }
        }
    }
}
