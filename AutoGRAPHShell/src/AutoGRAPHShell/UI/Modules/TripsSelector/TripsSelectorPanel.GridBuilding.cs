/*
 * Rebuilds or refreshes the banded layout of the trips grid from device parameter groups, sharer
 * descriptions and trip data. The single method first clears every output and disposes the held
 * Aga2Object. It then decides whether to rebuild from the panel-visibility and clearing flags. A
 * rebuild strips bands and columns whose names are not in keptBandNames or keptColumnNames, adds a
 * left-fixed trips band with one child band per visible sharer, and then adds parameter bands
 * through AddBandsAndColumns or BuildParamColumn. Trip inputs are passed to the out parameters
 * only when tripArrays is non-empty, and all layout work runs inside a BeginUpdate/EndUpdate pair.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel
    {
        void BuildGridLayout(
            AGInterfaces.IAutoGRAPHShell autoGRAPHShell,
            GridControl grid,
            int rowCount,
            int killedHeight,
            bool tripPanelIsVisible,
            bool gridIsClearing,
            DevPrmsGroupInfo[] devPrmsGroupInfos,
            DataArrays tripDataArrays,
            SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> tripsSorted,
            AGInterfaces.DevSwitchPrmStatusInfo[] fixedSorted,
            AGInterfaces.DevSwitchPrmStatusInfo[] fixedStatuses,
            AddressDisplayPriority addressDisplayPriority,
            bool showAccelState,
            SharerInfo[] sharerInfos,
            Array[] tripArrays,
            Array tripValArray,
            SharedTripInfo[] sharedTripInfos,
            Array sharedGroupIds,
            string[,] sharedAddrStrings,
            ImplementInfo[] impidImps,
            ImplementInfo[] implementInfos,
            string[] addrGBstr,
            out DataArrays dataArrays,
            out SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> _tripsSorted,
            out AGInterfaces.DevSwitchPrmStatusInfo[] _fixedSorted,
            out AGInterfaces.DevSwitchPrmStatusInfo[] _fixedStatuses,
            out AddressDisplayPriority _addressDisplayPriority,
            out bool _showAccelState,
            out SharerInfo[] _sharerInfos,
            out Array[] _tripArrays,
            out Array _tripValArray,
            out SharedTripInfo[] _sharedTripInfos,
            out Array _sharedGroupIds,
            out string[,] _sharedAddrStrings,
            out ImplementInfo[] _impidImps,
            out ImplementInfo[] _implementInfos,
            out string[] _addrGBstr,
            out DevPrmInfo impidPrm,
            string devPrmInfoTextForPackets,
            AddValueType addValueType,
            out bool[] tripPrmIsSharer,
            ref System.Drawing.Size firstRowSize)
        {
            // Every out parameter is assigned before any other work, so the early return below
            // compiles and callers get null or default outputs whenever no trip arrays are
            // supplied.
            dataArrays = null;
            _tripsSorted = null;
            _fixedSorted = null;
            _fixedStatuses = null;
            _sharerInfos = null;
            _tripArrays = null;
            _tripValArray = null;
            _sharedTripInfos = null;
            _sharedGroupIds = null;
            _sharedAddrStrings = null;
            _impidImps = null;
            _implementInfos = null;
            _addrGBstr = null;
            _addressDisplayPriority = default(AddressDisplayPriority);
            _showAccelState = false;
            impidPrm = null;
            tripPrmIsSharer = null;
            GridBand unfixedGB;
            BandedGridColumn fixedCol, unfixedCol;

            // These shared fields are cleared before the view check, so if the grid has no banded
            // view they stay null instead of keeping the previous build's data.
            PrmsGroups = null;
            dataSourceArray = null;
            // The address helper from the previous call is disposed on every call. It is recreated
            // further down only when the trip data asks for address search.
            if (Aga2Object != null)
            {
                Aga2Object.Dispose();
                Aga2Object = null;
            }
            // A full rebuild happens when the panel is hidden or the grid is being cleared. For
            // example, visible=true and clearing=false gives only a refresh, which keeps the
            // caller's firstRowSize and leaves the row height untouched at the end.
            bool rebuildGrid = !tripPanelIsVisible || gridIsClearing;
            if (rebuildGrid)
                firstRowSize = Size.Empty;

            // The advanced banded view is tried first, with the plain banded view as a fallback.
            // isAdvBanded remembers which one matched, because only the advanced view gets the
            // FirstColumn row span and the vertical-line setting later.
            BandedGridView bandedView = grid.FocusedView as AdvBandedGridView;
            bool isAdvBanded = bandedView != null;
            if (!isAdvBanded)
                bandedView = grid.FocusedView as BandedGridView;

            // With neither view type present the grid is left unchanged, and all outputs keep the
            // null or default values set above.
            if (bandedView == null)
                return;

            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so the view is
                // unlocked even if building a band throws.
                bandedView.BeginUpdate();
                PrmsGroups = devPrmsGroupInfos;
                dataSourceArray = tripValArray;
                if (rebuildGrid)
                {
                    // The excluded-caption set is recreated only on rebuild and seeded with the
                    // summary band caption. The trips band caption is added once that band exists;
                    // on a refresh the existing set is kept.
                    excludedBandCaptions = new HashSet<string>();

                    excludedBandCaptions.Add(summaryBand.Caption);
                    // Both removal loops run backwards so that RemoveAt does not shift the indices
                    // of entries not yet checked.
                    for (int b = bandedView.Bands.Count - 1; b >= 0; b--)
                        if (!keptBandNames.Contains(bandedView.Bands[b].Name))
                            bandedView.Bands.RemoveAt(b);
                    for (int c = bandedView.Columns.Count - 1; c >= 0; c--)
                        if (!keptColumnNames.Contains(bandedView.Columns[c].Name))
                            bandedView.Columns.RemoveAt(c);
                }

                if (sharerInfos != null && sharerInfos.Any())
                {
                    if (rebuildGrid)
                    {
                        // Each visible sharer is paired with its 1-based position in sharerInfos,
                        // so hidden sharers leave gaps. For example, sharers [visible, hidden,
                        // visible] yield indices 1 and 3, which become the suffixes of the colRN
                        // and val field names.
                        List<Tuple<SharerInfo, int>> visibleInfos = new List<Tuple<SharerInfo, int>>(sharerInfos.Length);
                        for (int i = 0; i < sharerInfos.Length; i++)
                            if (sharerInfos[i].visible)
                                visibleInfos.Add(new Tuple<SharerInfo, int>(sharerInfos[i], i + 1));
                        if (visibleInfos.Any())
                        {
                            GridBand band = bandedView.Bands.AddBand(str_Trips);
                            excludedBandCaptions.Add(band.Caption);
                            band.Fixed = FixedStyle.Left;
                            band.OptionsBand.AllowMove = false;
                            int startIdx = 0;
                            // startIdx becomes the last visible index, taken in order, whose "val"
                            // + index property exists on the element type of sharedGroupIds, and
                            // the walk stops at the first missing one. For example, with val1 and
                            // val2 defined and visible indices 1 and 3, startIdx is 1. When
                            // sharedGroupIds is null, startIdx stays 0.
                            if (sharedGroupIds != null)
                            {
                                Type valType = sharedGroupIds.GetType().GetElementType();
                                foreach (var item in visibleInfos)
                                    if (valType.GetProperty("val" + item.Item2) == null)
                                        break;
                                    else
                                        startIdx = item.Item2;
                            }

                            // With grouping switched off, the sharer columns are forced visible.
                            // With grouping on, their visibility follows the show-sharers item.
                            bool flag = groupCheckItem.Checked;
                            bool visible = showSharersItem.Checked;
                            if (!flag)
                                visible = true;

                            int rn = 0;
                            foreach (var t in visibleInfos)
                            {
                                var sharer = t.Item1;
                                var idx = t.Item2;
                                unfixedGB = band.Children.AddBand(sharer.description);
                                unfixedGB.OptionsBand.AllowMove = false;
                                unfixedGB.Fixed = FixedStyle.Left;
                                // Each sharer gets an unbound colRN column. Its SharerTag stores
                                // the zero-based creation index (idx - 1), and the val column
                                // below shares this same tag object.
                                unfixedCol = bandedView.Columns.AddField("colRN" + idx);
                                unfixedCol.UnboundType = UnboundColumnType.Object;
                                unfixedCol.Caption = sharer.description;
                                unfixedCol.Width = sharer.width;
                                unfixedCol.RowCount = 2;
                                unfixedCol.Tag = new SharerTag(sharer) { creationIndex = idx - 1 };
                                unfixedCol.OptionsColumn.ShowCaption = false;
                                unfixedCol.OptionsColumn.AllowMove = false;
                                unfixedCol.Fixed = FixedStyle.Left;
                                unfixedGB.Columns.Add(unfixedCol);
                                // Sharers beyond startIdx get only the colRN column, which is
                                // always visible. They never receive a val column or a group
                                // index.
                                if (idx > startIdx)
                                {
                                    unfixedCol.Visible = true;
                                    continue;
                                }
                                // The val column sits in the same child band as colRN, has centred
                                // cells and shares the sharer's caption and width.
                                fixedCol = bandedView.Columns.AddField("val" + idx);
                                fixedCol.UnboundType = UnboundColumnType.Object;
                                fixedCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                                fixedCol.Caption = sharer.description;
                                fixedCol.Width = sharer.width;
                                fixedCol.RowCount = 2;
                                fixedCol.Tag = unfixedCol.Tag;
                                fixedCol.OptionsColumn.ShowCaption = false;
                                fixedCol.OptionsColumn.AllowMove = false;
                                fixedCol.Fixed = FixedStyle.Left;
                                unfixedGB.Columns.Add(fixedCol);
                                // When grouping is on, val columns receive consecutive GroupIndex
                                // values 0, 1, 2… in the order of the visible sharers, so the grid
                                // nests its groups in that order.
                                if (flag)
                                    fixedCol.GroupIndex = rn++;
                                // The visibility choice applies to the colRN column and its child
                                // band, not to the val column.
                                unfixedCol.Visible = visible;
                                unfixedGB.Visible = visible;
                            }
                        }
                    }
                    // The sharer output and column colours are updated whenever sharerInfos is
                    // non-empty, even when the grid is not being rebuilt.
                    _sharerInfos = sharerInfos;
                    UpdateColumnColors(bandedView);
                }

                // The trip inputs are copied to their outputs only when there is at least one trip
                // array. tripPrmIsSharer is allocated with one false entry per trip array and is
                // not filled here.
                if (tripArrays != null && tripArrays.Length > 0)
                {
                    dataArrays = tripDataArrays;
                    _tripsSorted = tripsSorted;
                    _fixedSorted = fixedSorted;
                    _fixedStatuses = fixedStatuses;
                    _tripArrays = tripArrays;
                    _tripValArray = tripValArray;
                    _sharedTripInfos = sharedTripInfos;
                    _sharedGroupIds = sharedGroupIds;
                    _sharedAddrStrings = sharedAddrStrings;
                    _impidImps = impidImps;
                    _implementInfos = implementInfos;
                    _addrGBstr = addrGBstr;
                    _addressDisplayPriority = addressDisplayPriority;
                    _showAccelState = showAccelState;
                    tripPrmIsSharer = new bool[tripArrays.Length];
                    if (tripDataArrays != null && tripDataArrays.searchAddrTrip)
                        Aga2Object = autoGRAPHShell.CreateAga2Obj(false);
                    // impidPrm becomes the first parameter whose name and add-value type match and
                    // that has statuses, searching top-level parameters and then the arrays inside
                    // groups. A match found inside a group also ends the outer loop through the
                    // null check after the inner loop.
                    if (devPrmsGroupInfos != null)
                    {
                        foreach (var devPrmItem in devPrmsGroupInfos)
                            if (devPrmItem is DevPrmInfo dp)
                            {
                                if (dp.name != devPrmInfoTextForPackets || dp.addValueType != addValueType || !dp.hasStatuses)
                                    continue;
                                impidPrm = dp; break;
                            }
                            else
                            {
                                var devPrmInfoArray = devPrmItem.devPrmInfoArray;
                                foreach (DevPrmInfo item in devPrmInfoArray)
                                {
                                    if (item.name == devPrmInfoTextForPackets && item.addValueType == addValueType)
                                        if (item.hasStatuses)
                                        {
                                            impidPrm = item;
                                            break;
                                        }
                                }
                                if (impidPrm != null)
                                    break;
                            }
                    }
                }
                // maxRowCount starts at 1 and is raised by the builders through ref. It decides
                // below whether columns keep multi-row layout.
                if (rebuildGrid)
                {
                    int maxRowCount = 1;
                    if (tripPanelIsVisible)
                    {
                        // This branch runs on a rebuild while the panel is visible, which only
                        // happens when the grid is being cleared.
                        AddBandsAndColumns(bandedView.Bands, bandedView.Columns, FixedBands, ref maxRowCount, ref firstRowSize);
                        // If no builder needed more than one row, visible columns are collapsed to
                        // a single row, including the sharer columns created with RowCount 2.
                        if (maxRowCount == 1)
                            foreach (var col in bandedView.Columns.Where(para0 => para0.Visible))
                                ((BandedGridColumn)col).RowCount = 1;
                    }
                    else
                    {
                        // For a hidden panel, plain parameters are built directly into the
                        // top-level bands. Each group that has at least one visible parameter gets
                        // its own band, tagged with the group name, and its parameters are built
                        // inside that band.
                        if (devPrmsGroupInfos != null)
                        {
                            AddValueType opti = default(AddValueType);
                            string nameGroup = null;
                            GridBand group = null;
                            foreach (var item in devPrmsGroupInfos)
                            {
                                //если это простой параметр
                                if (item is DevPrmInfo prmInfo)
                                    BuildParamColumn(prmInfo, bandedView.Bands, bandedView.Columns, ref maxRowCount, ref opti, ref nameGroup, ref group, ref firstRowSize);
                                //если это группа
                                else if (item.devPrmInfoArray.Any(prm => prm.visible))
                                {
                                    GridBand devicesGB = bandedView.Bands.AddBand(item.caption);
                                    devicesGB.Tag = item.name;
                                    // The group band state passed by ref is reset before and after
                                    // each group, so a band created for one group's parameters is
                                    // not reused by the next item.
                                    group = null;
                                    //заполняем стаусы параметров в группе
                                    foreach (var prm in item.devPrmInfoArray)
                                        BuildParamColumn(prm, devicesGB.Children, bandedView.Columns, ref maxRowCount, ref opti, ref nameGroup, ref group, ref firstRowSize);
                                    group = null;
                                }
                            }
                        }
                        // Unlike the visible-panel branch, this resets every column, visible or
                        // not, to a single row.
                        if (maxRowCount == 1)
                            foreach (BandedGridColumn col in bandedView.Columns)
                                col.RowCount = 1;
                    }
                    // Only entries with a non-blank name and a style other than None are applied.
                    // Each is matched against top-level bands by Name or by the group-name Tag set
                    // above, and the first match takes the configured fixed style.
                    foreach (var fx in fixedBands) //дополнительно уточняем колонки/бэнды, которые должны быть зафиксированы.
                    {
                        if (string.IsNullOrWhiteSpace(fx.PrmOrGroupName))
                            continue;
                        if (fx.FixedStyle == AGFixedStyle.None)
                            continue;
                        var bnd = bandedView.Bands.FirstOrDefault(q => q.Name == fx.PrmOrGroupName || (string)q.Tag == fx.PrmOrGroupName);
                        if (bnd != null)
                            bnd.Fixed = fx.FixedStyle;
                    }
                    // In the advanced view the first column spans all maxRowCount rows, and
                    // vertical lines are shown only when rows are stacked.
                    if (isAdvBanded)
                    {
                        FirstColumn.RowCount = maxRowCount;
                        bandedView.OptionsView.ShowVerticalLines = maxRowCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
                    }
                }
            }
            finally
            {
                bandedView.EndUpdate();
            }
            // The row height is applied after EndUpdate and only on rebuild. It takes whatever the
            // builders wrote into firstRowSize, which was reset to Size.Empty at the start of the
            // rebuild.
            if (rebuildGrid)
                bandedView.RowHeight = firstRowSize.Height;
        }
    }
}
