/*
 * Rebuilds the bands and columns of a grid's focused banded view for a trips table, and hands the
 * caller's data arrays back through out parameters. Every output and the panel's ParamGroups and
 * CachedArray are cleared first, and any earlier subscription is disposed. When columns are
 * rebuilt, bands and columns not named in KeptBandNames or KeptColumnNames are removed. A
 * left-fixed band of sharer columns, each with an optional status column, is added next. Parameter
 * columns then come from FixedBands on the viewer path, or from the device parameter groups
 * otherwise. Input arrays reach the outputs only when share-action records exist, and the row
 * height is applied after EndUpdate.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// The rebuild is skipped only on the viewer path without forcing. Then tripRowSize_io
        /// keeps the caller's value and RowHeight is left alone; otherwise the size is cleared,
        /// accumulated by the column builders and written to RowHeight at the end.
        /// </summary>
        private void RebuildTripsGrid(IAutoGRAPHShell e_i, DevExpress.XtraGrid.GridControl dataGrid_i, int unitId_i,
            int numberOfRecords_i, bool forIsAgaViewer_i, bool forceRebuild_i,
            DevPrmsGroupInfo[] devPrmsGroup_i, DataArrays maxArrays_i, System.Collections.Generic.SortedDictionary<string, DevSwitchPrmStatusInfo[]> stSwitchPrmsStatuses_i,
            DevSwitchPrmStatusInfo[] swPrmsStatuses_i, DevSwitchPrmStatusInfo[] flPrmsStatuses_i, AddressDisplayPriority addrPriority_i, bool searchAddrTrip_i,
            SharerInfo[] postProcessInfo_i, System.Array[] shrActionsRecords_i, Array fleetVehiclesRecord_i,
            SharedTripInfo[] sharedTripsRecord_i, Array tripsRecord_i, string[,] workingHoursReportSettings_i,
            ImplementInfo[] implementsOptions_i, ImplementInfo[] modelsOptions_i,
            string[] vehiclesEngines_i, out DataArrays maxArrays_o, out System.Collections.Generic.SortedDictionary<string, DevSwitchPrmStatusInfo[]> stSwitchPrmsStatuses_o,
            out DevSwitchPrmStatusInfo[] swPrmsStatuses_o, out DevSwitchPrmStatusInfo[] flPrmsStatuses_o, out AddressDisplayPriority addrPriority_o, out bool searchAddrTrip_o,
            out SharerInfo[] postProcessInfo_o, out System.Array[] shrActionsRecords_o, out Array fleetVehiclesRecord_o, out SharedTripInfo[] sharedTripsRecord_o,
            out Array tripsRecord_o, out string[,] workingHoursReportSettings_o, out ImplementInfo[] implementsOptions_o,
            out ImplementInfo[] modelsOptions_o, out string[] vehiclesEngines_o, out DevPrmInfo sampleDevPrm_o, string defaultDevPrm_i, AddValueType defaultAddValuetype_i,
            out bool[] filters_o, ref Size tripRowSize_io)
        {
            // Out parameters must be assigned on every path, including the early return when the
            // focused view is not banded, so they are all cleared before anything else runs.
            maxArrays_o = null;
            stSwitchPrmsStatuses_o = null;
            swPrmsStatuses_o = null;
            flPrmsStatuses_o = null;
            postProcessInfo_o = null;
            shrActionsRecords_o = null;
            fleetVehiclesRecord_o = null;
            sharedTripsRecord_o = null;
            tripsRecord_o = null;
            workingHoursReportSettings_o = null;
            implementsOptions_o = null;
            modelsOptions_o = null;
            vehiclesEngines_o = null;
            addrPriority_o = default(AddressDisplayPriority);
            searchAddrTrip_o = false;
            sampleDevPrm_o = null;
            filters_o = null;
            // Both are refilled inside the try block, so after the early return they stay null.
            ParamGroups = null;
            CachedArray = null;

            // The subscription from an earlier call is disposed before a new one may be created
            // through CreateAga2Obj further down, so the panel holds at most one.
            if (subscription != null)
            {
                subscription.Dispose();
                subscription = null;
            }

            // For a non-viewer call columns are always rebuilt; for the viewer only when
            // forceRebuild_i is set. Example: forIsAgaViewer_i true and forceRebuild_i false gives
            // false, so the existing bands stay and only the data outputs change.
            bool rebuildColumns = !forIsAgaViewer_i || forceRebuild_i;

            if (rebuildColumns)
            {
                // Cleared so that BuildBandColumns or BuildColumn start from an empty size when
                // they receive it by reference.
                tripRowSize_io = Size.Empty;
            }

            // An AdvBandedGridView is tried first, and isAdvBandedView remembers the result
            // because CountColumn.RowCount and vertical lines are set only for that view type.
            BandedGridView advBandedGridView = dataGrid_i.FocusedView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
            bool isAdvBandedView = advBandedGridView != null;
            if (!isAdvBandedView)
            {
                advBandedGridView = dataGrid_i.FocusedView as BandedGridView;
            }
            // Neither banded type matched, so nothing is built and the outputs keep the values set
            // above.
            if (advBandedGridView == null)
            {
                return;
            }

            try
            {
                // BeginUpdate batches all band and column changes; the finally block pairs it with
                // EndUpdate even if building throws.
                advBandedGridView.BeginUpdate();

                ParamGroups = devPrmsGroup_i;
                CachedArray = fleetVehiclesRecord_i;

                if (rebuildColumns)
                {
                    // A new set is made on each rebuild so captions from a previous grid do not
                    // carry over. The trips band caption is always in it, and the sharer band
                    // caption is added below.
                    ExcludedBandCaptions = new HashSet<string>();
                    ExcludedBandCaptions.Add(TripsBand.Caption);

                    // Both loops walk backwards so that RemoveAt does not shift indexes still to
                    // be visited.
                    for (int bandIndex = advBandedGridView.Bands.Count - 1; bandIndex >= 0; bandIndex--)
                    {
                        if (!KeptBandNames.Contains(advBandedGridView.Bands[bandIndex].Name))
                        {
                            advBandedGridView.Bands.RemoveAt(bandIndex);
                        }
                    }

                    for (int columnIndex = advBandedGridView.Columns.Count - 1; columnIndex >= 0; columnIndex--)
                    {
                        if (!KeptColumnNames.Contains(advBandedGridView.Columns[columnIndex].Name))
                        {
                            advBandedGridView.Columns.RemoveAt(columnIndex);
                        }
                    }
                }

                // Sharer columns are built only on a rebuild, but postProcessInfo_o and the column
                // colours are set whenever the sharer array is non-empty.
                if (postProcessInfo_i != null && postProcessInfo_i.Any())
                {
                    if (rebuildColumns)
                    {
                        // Each visible sharer is paired with its one-based position in the full
                        // array, hidden ones included. Example: visible flags false, true, true
                        // give sharer numbers 2 and 3.
                        List<Tuple<SharerInfo, int>> list = new List<Tuple<SharerInfo, int>>(postProcessInfo_i.Length);

                        for (int sharerIndex = 0; sharerIndex < postProcessInfo_i.Length; sharerIndex++)
                        {
                            if (postProcessInfo_i[sharerIndex].visible)
                            {
                                list.Add(new Tuple<SharerInfo, int>(postProcessInfo_i[sharerIndex], sharerIndex + 1));
                            }
                        }

                        if (list.Any())
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand = advBandedGridView.Bands.AddBand(str_Trips);
                            ExcludedBandCaptions.Add(gridBand.Caption);

                            gridBand.Fixed = FixedStyle.Left;
                            gridBand.OptionsBand.AllowMove = false;

                            // Ends as the last sharer number, in list order, for which the trips
                            // record element type has a property named by the decoded prefix plus
                            // that number; the scan stops at the first missing one. Example:
                            // numbers 2 and 3 with only property 2 present give 2. Without a trips
                            // record it stays 0, so no status columns are made.
                            int tripStatusColumn = 0;

                            if (tripsRecord_i != null)
                            {
                                Type tripsRecordType = tripsRecord_i.GetType().GetElementType();

                                foreach (Tuple<SharerInfo, int> item in list)
                                {
                                    if (tripsRecordType.GetProperty(StringResolver.Decode("", 58628) + item.Item2) == null)
                                    {
                                        break;
                                    }

                                    tripStatusColumn = item.Item2;
                                }
                            }

                            // With the first toggle off, sharer columns are forced visible; with
                            // it on, the second toggle decides.
                            bool isUserSharer = FirstToggleItem.Checked;
                            bool isCustomSharerVisible = SecondToggleItem.Checked;

                            if (!isUserSharer)
                            {
                                isCustomSharerVisible = true;
                            }

                            // Hands out consecutive group indexes to status columns, so grouping
                            // levels follow the sharer order.
                            int shCloneNumber = 0;

                            foreach (Tuple<SharerInfo, int> item in list)
                            {
                                SharerInfo sharer = item.Item1;
                                int sharerNumber = item.Item2;

                                DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2 = gridBand.Children.AddBand(sharer.description);
                                gridBand2.OptionsBand.AllowMove = false;

                                // The field name is the decoded prefix followed by the sharer
                                // number, matching the numbering built above. UnboundType Object
                                // means the value is not bound to a record property.
                                BandedGridColumn sharerColumn = (BandedGridColumn)advBandedGridView.Columns.AddField(StringResolver.Decode("", 59034) + sharerNumber);

                                sharerColumn.OptionsColumn.AllowMove = false;
                                sharerColumn.Fixed = FixedStyle.Left;
                                gridBand2.Fixed = FixedStyle.Left;

                                // The same SharerState tag goes on the status column below. On the
                                // viewer path, columns with a non-null Tag are skipped when row
                                // counts are reset to one.
                                sharerColumn.Tag = new SharerState(sharer);

                                sharerColumn.Caption = sharer.description;
                                sharerColumn.Width = sharer.width;
                                sharerColumn.RowCount = 2;
                                sharerColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                                sharerColumn.OptionsColumn.ShowCaption = false;

                                gridBand2.Columns.Add(sharerColumn);

                                // Sharers numbered above tripStatusColumn get only a sharer
                                // column, always visible, with no status column and no grouping.
                                if (sharerNumber > tripStatusColumn)
                                {
                                    sharerColumn.Visible = true;
                                    continue;
                                }

                                // Uses the same field name that the tripStatusColumn scan probed
                                // on the trips record type.
                                BandedGridColumn statusColumn = (BandedGridColumn)advBandedGridView.Columns.AddField(StringResolver.Decode("", 58628) + sharerNumber);

                                statusColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                                statusColumn.OptionsColumn.AllowMove = false;
                                statusColumn.Fixed = FixedStyle.Left;

                                statusColumn.Tag = sharerColumn.Tag;
                                statusColumn.Caption = sharer.description;
                                statusColumn.Width = sharer.width;
                                statusColumn.RowCount = 2;
                                statusColumn.OptionsColumn.ShowCaption = false;

                                AppearanceObject appearance = statusColumn.AppearanceCell;
                                appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                                gridBand2.Columns.Add(statusColumn);

                                // With the first toggle on, each status column becomes the next
                                // grouping level: the first gets 0, the second 1, and so on.
                                if (isUserSharer)
                                {
                                    statusColumn.GroupIndex = shCloneNumber++;
                                }

                                // The whole sub-band follows the sharer column's visibility; the
                                // status column's Visible is not set here.
                                sharerColumn.Visible = isCustomSharerVisible;
                                gridBand2.Visible = isCustomSharerVisible;
                            }
                        }
                    }

                    postProcessInfo_o = postProcessInfo_i;

                    ApplyBandedColumnColors(advBandedGridView);
                }

                // The data outputs are passed through only when at least one share-actions record
                // exists; otherwise they stay null from the reset at the top, even though
                // ParamGroups and CachedArray were set. filters_o gets one false flag per record.
                if (shrActionsRecords_i != null && shrActionsRecords_i.Length > 0)
                {
                    maxArrays_o = maxArrays_i;

                    stSwitchPrmsStatuses_o = stSwitchPrmsStatuses_i;
                    swPrmsStatuses_o = swPrmsStatuses_i;
                    flPrmsStatuses_o = flPrmsStatuses_i;
                    shrActionsRecords_o = shrActionsRecords_i;
                    fleetVehiclesRecord_o = fleetVehiclesRecord_i;
                    sharedTripsRecord_o = sharedTripsRecord_i;
                    tripsRecord_o = tripsRecord_i;
                    workingHoursReportSettings_o = workingHoursReportSettings_i;
                    implementsOptions_o = implementsOptions_i;
                    modelsOptions_o = modelsOptions_i;
                    vehiclesEngines_o = vehiclesEngines_i;
                    addrPriority_o = addrPriority_i;
                    searchAddrTrip_o = searchAddrTrip_i;
                    filters_o = new bool[shrActionsRecords_i.Length];

                    // A new subscription is created only when the searchAddrTrip flag on
                    // maxArrays_i is set; it is disposed at the start of the next call.
                    if (maxArrays_i != null && maxArrays_i.searchAddrTrip)
                    {
                        subscription = e_i.CreateAga2Obj(false);
                    }

                    // Finds the first parameter, standalone or inside a group, whose name and
                    // add-value type match the defaults and which has statuses. The inner break
                    // leaves only the loop over one group's members, so the null check after it is
                    // what stops the outer loop.
                    if (devPrmsGroup_i != null)
                    {
                        DevPrmsGroupInfo[] groups = devPrmsGroup_i;

                        for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
                        {
                            DevPrmsGroupInfo group = groups[groupIndex];

                            if (group is DevPrmInfo)
                            {
                                DevPrmInfo devPrm = (DevPrmInfo)group;

                                if (devPrm.name == defaultDevPrm_i && devPrm.addValueType == defaultAddValuetype_i && devPrm.hasStatuses)
                                {
                                    sampleDevPrm_o = devPrm;
                                    break;
                                }
                            }
                            else
                            {
                                foreach (DevPrmInfo devPrm in group.devPrmInfoArray)
                                {
                                    if (devPrm.name == defaultDevPrm_i && devPrm.addValueType == defaultAddValuetype_i && devPrm.hasStatuses)
                                    {
                                        sampleDevPrm_o = devPrm;
                                        break;
                                    }
                                }
                            }

                            if (sampleDevPrm_o != null)
                            {
                                break;
                            }
                        }
                    }
                }

                if (rebuildColumns)
                {
                    // Starts at one and is passed by reference to the builders; its final value
                    // decides the column row counts, CountColumn.RowCount and vertical lines
                    // below.
                    int rowCount = 1;

                    if (forIsAgaViewer_i)
                    {
                        // The viewer path builds from FixedBands and ignores devPrmsGroup_i.
                        BuildBandColumns(advBandedGridView.Bands, advBandedGridView.Columns, FixedBands, ref rowCount, ref tripRowSize_io);

                        // If every built column fits in one row, untagged columns drop to a single
                        // row, while tagged sharer and status columns keep their two rows.
                        if (rowCount == 1)
                        {
                            foreach (BandedGridColumn column in advBandedGridView.Columns.Where(gridColumn => gridColumn.Tag == null))
                            {
                                column.RowCount = 1;
                            }
                        }
                    }
                    else
                    {
                        if (devPrmsGroup_i != null)
                        {
                            // These three are passed by reference through every BuildColumn call,
                            // so each call sees what the previous call left in them.
                            AddValueType lastAddValueType = default(AddValueType);
                            string lastName = null;
                            DevExpress.XtraGrid.Views.BandedGrid.GridBand lastBand = null;

                            foreach (var group in devPrmsGroup_i)
                            {
                                if (group is DevPrmInfo)
                                {
                                    BuildColumn((DevPrmInfo)group, advBandedGridView.Bands, advBandedGridView.Columns, ref rowCount, ref lastAddValueType,
                                        ref lastName, ref lastBand, ref tripRowSize_io);
                                }
                                else
                                {
                                    // A group gets its own band only if at least one member has
                                    // more than statuses; a group made only of status parameters
                                    // adds nothing. The band's Tag holds the group name for the
                                    // fixed-style lookup below.
                                    if (group.devPrmInfoArray.Any(devPrm => !devPrm.hasOnlyStatuses))
                                    {
                                        DevExpress.XtraGrid.Views.BandedGrid.GridBand groupBand = advBandedGridView.Bands.AddBand(group.caption);
                                        groupBand.Tag = group.name;

                                        // Cleared before and after the group so a band from
                                        // ungrouped parameters is not carried into the group band,
                                        // nor the group's last band out of it.
                                        lastBand = null;

                                        foreach (DevPrmInfo devPrm in group.devPrmInfoArray)
                                        {
                                            BuildColumn(devPrm, groupBand.Children, advBandedGridView.Columns, ref rowCount, ref lastAddValueType,
                                                ref lastName, ref lastBand, ref tripRowSize_io);
                                        }

                                        lastBand = null;
                                    }
                                }
                            }
                        }

                        // Unlike the viewer path, every column here, sharer columns included,
                        // drops to one row when no builder raised rowCount.
                        if (rowCount == 1)
                        {
                            foreach (BandedGridColumn column in advBandedGridView.Columns)
                            {
                                column.RowCount = 1;
                            }
                        }
                    }

                    // Entries with a blank name or the Default style are skipped. Only top-level
                    // bands whose string Tag equals the name are looked up, and the enum value is
                    // cast directly to the grid's FixedStyle.
                    foreach (FixedPrm fixedPrm in FixedPrms)
                    {
                        if (string.IsNullOrWhiteSpace(fixedPrm.PrmOrGroupName))
                        {
                            continue;
                        }

                        if (fixedPrm.FixedStyle != AGFixedStyle.Default)
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.GridBand band = advBandedGridView.Bands.FirstOrDefault(gridBand => gridBand.Tag is string && (((string)gridBand.Tag) == fixedPrm.PrmOrGroupName));

                            if (band != null)
                            {
                                band.Fixed = (FixedStyle)fixedPrm.FixedStyle;
                            }
                        }
                    }

                    // Vertical lines are shown only when a record spans more than one row.
                    // Example: rowCount 2 sets CountColumn.RowCount to 2 and ShowVerticalLines to
                    // True.
                    if (isAdvBandedView)
                    {
                        CountColumn.RowCount = rowCount;
                        advBandedGridView.OptionsView.ShowVerticalLines = (rowCount > 1 ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False);
                    }
                }
            }
            finally
            {
                advBandedGridView.EndUpdate();
            }

            // Applied after EndUpdate, using the height the builders accumulated in tripRowSize_io
            // during the rebuild.
            if (rebuildColumns)
            {
                advBandedGridView.RowHeight = tripRowSize_io.Height;
            }
        }
    }
}
