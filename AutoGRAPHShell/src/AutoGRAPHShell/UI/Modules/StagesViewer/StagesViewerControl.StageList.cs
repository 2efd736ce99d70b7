/*
 * Rebuilds the stage grid for the node chosen in NodeEditItem, taking its stages from the viewer
 * provider and loading the parameter status images into the image combo editor. It then narrows
 * the stage array with the active value filter, binds the result to the grid, and restores focus
 * to a row chosen from the trip position or the requested direction. The method shares state with
 * the rest of the control through fields such as stageData, devPrmInfo, parameterFlags,
 * parameterIndexes, columnSize and the filter settings. Focus events stay detached while the grid
 * is rebuilt, and UpdateSelectedStage runs once at the end for the final focused row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using AGInterfaces;
using AGInterfaces.UI;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl
    {
        /// <summary>
        /// Rebuilds the list in one pass: status images first, then the filter on stage values,
        /// then binding and focus. The name and addValueType arguments pick the device parameter
        /// whose statuses are shown, is_trip_view picks how the focused row is found, and
        /// move_to_position and move_to_row give the target row when focus is not driven by the
        /// trip position.
        /// </summary>
        void
        RefreshStageList(bool is_trip_view, PositionType move_to_position, int move_to_row, string name, AddValueType addValueType)
        {
            // Stays -1 unless a valid row handle is found below, so the visibility step after
            // EndUpdate is skipped when nothing got focus.
            var focusedRowHandle = -1;
            // Both fields are cleared first so that a node with no stages, or no matching
            // parameter, leaves them null rather than holding values from the previous node.
            devPrmInfo = null;
            parameterFlags = null;
            // The handler is detached while rows are replaced and focus is moved by code, so it
            // does not fire for the rows in between; it is attached again at the very end.
            bandedGridView.FocusedRowChanged -= OnFocusedRowChanged;
            try
            {
                bandedGridView.BeginUpdate();
                // Reset so that the image size is measured again from the current status sets, and
                // an empty size means that no images apply.
                columnSize = Size.Empty;
                var node = (SwitchTreeListNode)NodeEditItem.EditValue;
                // When no node is selected, stageData is null, and every later step then yields an
                // empty grid with no images and no filter.
                stageData = node != null ? ((AGInterfaces.UI.ModuleProviders.IViewerProvider)Shell.Viewer).GetCurrentTripStages(node.name) : null;
                var items = imageComboEdit.Items;
                items.BeginUpdate();
                items.Clear();
                imageList.Clear();
                var onStatusesInfo = stageData?.onStatusesInfo;
                var offStatusesInfo = stageData?.offStatusInfo;
                var stages = stageData?.stagesInfoArray;
                if(stageData != null)
                {
                    if(stageData.stage != null)
                    {
                        if(stageData.stage.Length > 0)
                        {
                            // One flag per entry of stageData.stage, allocated only when the node
                            // has at least one stage array.
                            parameterFlags = new bool[stageData.stage.Length];
                            // The first group that matches wins: a group that is itself a
                            // DevPrmInfo is tested directly, and any other group is searched
                            // through its devPrmInfoArray. A match needs the same name and
                            // addValueType, and statuses.
                            if(deviceParameterGroups != null)
                            {
                                foreach(var child in deviceParameterGroups)
                                {
                                    if(child is DevPrmInfo info)
                                    {
                                        if(info.name == name && info.addValueType == addValueType
                                            && info.hasStatuses)
                                        {
                                            devPrmInfo = info;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if(child.devPrmInfoArray.Any(p => p.name == name
                                            && p.addValueType == addValueType
                                            && p.hasStatuses))
                                        {
                                            devPrmInfo = child.devPrmInfoArray.First(p => p.name == name && p.addValueType == addValueType && p.hasStatuses);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // updateImageSize widens columnSize by reference to fit the images of the given
                // status set, so the on set and off set together set one common image size.
                if(onStatusesInfo != null)
                    DevSwitchPrmStatusInfoExtender.updateImageSize(onStatusesInfo, ref columnSize);
                // The off status images are measured, and later added, only when hideOffState is
                // set and the off set is not empty.
                if(hideOffState)
                {
                    if(offStatusesInfo != null)
                    {
                        if(offStatusesInfo.Length > 0)
                        {
                            DevSwitchPrmStatusInfoExtender.updateImageSize(offStatusesInfo, ref columnSize);
                        }
                    }
                }
                // Images are added only when some status supplied a size, because the image list
                // must have its ImageSize set before images go in.
                if(columnSize != Size.Empty)
                {
                    imageList.ImageSize = columnSize;
                    if(onStatusesInfo != null)
                    {
                        for(var tn = 0; tn < onStatusesInfo.Length; tn++)
                        {
                            var info = onStatusesInfo[tn] as AGInterfaces.UI.DevSwitchPrmStatusInfo;
                            var images = info?.smallImages;
                            if(images != null)
                                if(images.Length == 1)
                                {
                                    // An on status at position tn gets the combo value tn + 1, so
                                    // value 0 is free for the off state. The image index is
                                    // items.Count, which matches the image about to be appended,
                                    // because items and images are added in step. Only statuses
                                    // with exactly one small image get an entry.
                                    items.Add(new ImageComboBoxItem(string.Empty, tn + 1, items.Count));
                                    var udtViewInfo = images[0];
                                    var @lock = udtViewInfo;
                                    // The shared image is locked while it is cloned, and the image
                                    // list receives its own copy rather than the status object's
                                    // image.
                                    lock(@lock)
                                    {
                                        imageList.AddImage((Image)udtViewInfo.Clone());
                                    }
                                }
                        }
                    }
                    if(hideOffState)
                    {
                        if(offStatusesInfo != null)
                            if(offStatusesInfo.Length > 0)
                            {
                                var info = offStatusesInfo[0] as AGInterfaces.UI.DevSwitchPrmStatusInfo;
                                var images = info?.smallImages;
                                if(images != null)
                                    if(images.Length == 1)
                                    {
                                        // The off state always uses combo value 0 and takes only
                                        // the first off status.
                                        items.Add(new ImageComboBoxItem(string.Empty, 0, items.Count));
                                        var udtViewInfo = images[0];
                                        var @lock = udtViewInfo;
                                        lock(@lock)
                                        {
                                            imageList.AddImage((Image)udtViewInfo.Clone());
                                        }
                                    }
                            }
                    }
                }
                items.EndUpdate();
                // Runs after the combo items are complete.
                UpdateStatusColors(bandedGridView);
                if(stages != null)
                {
                    if(onStatusesInfo != null)
                    {
                        // Builds a map from each on status's 1-based combo value to its 1-based
                        // rank after sorting. Array.Sort reorders the copied statuses and carries
                        // each original value along in map. For example, if sorting yields
                        // original positions 2, 0, 1, then map is [3, 1, 2] and
                        // parameterIndexes[3] = 1, [1] = 2, [2] = 3. Slot 0 is left unset.
                        var typenames = onStatusesInfo.ToArray();
                        var map = new int[typenames.Length];
                        for(var tn = 0; tn < map.Length; tn++)
                            map[tn] = tn + 1;
                        Array.Sort(typenames, map);
                        parameterIndexes = new int[typenames.Length + 1];
                        for(var tn = 0; tn < map.Length; tn++)
                            parameterIndexes[map[tn]] = tn + 1;
                    }
                    else parameterIndexes = null;
                }
                else parameterIndexes = null;
                // The first filter entry that matches the selected device and type supplies the
                // parameter whose stage values are filtered. A null result leaves the previous
                // filter name and types in place.
                var selected_trip_view_item = filterItems.FirstOrDefault(MatchesSelectedDeviceAndType)?.Value as DevPrmInfo;
                var previous_group = selectedGroupName;
                if(selected_trip_view_item != null)
                {
                    selectedGroupName = selected_trip_view_item.name;
                    filterAddValueType = selected_trip_view_item.addValueType;
                    filterReturnType = selected_trip_view_item.returnType;
                }
                // Checked filter values belong to one parameter group, so they are dropped when
                // the group changes.
                if(previous_group != selectedGroupName)
                    checkedComboEditItem.EditValue =
                        null;
                // The kind returned here picks which of the filters below runs. A kind without a
                // case leaves the stages unfiltered.
                var typeinfo = ResolveFilterItems(selected_trip_view_item, stages);
                if(stages != null)
                {
                    Array arr = null;
                    var returns_type = default(ReturnType);
                    ArrayGetter ao = null;
                    // The show-off-state toggle is offered only when at least one stage has Status
                    // 0.
                    filterEnabledItem.Visibility = stages.Any(s => s.Status == 0) ? BarItemVisibility.Always : BarItemVisibility.Never;
                    if(stageData.offStatusInfo?.Any() == true)
                        filterEnabledItem.Caption = string.Format(StringDecoder.DecodeString("", 58067), str_showOffState, stageData.offStatusInfo[0].description);
                    switch(typeinfo)
                    {
                        case ExtensionKind.GuidDerived://Filtering change stages
                            // Guid filter: each checked item is taken as a Guid, and a stage is
                            // kept when its value is among them.
                            var checkedItems1 = checkedComboEdit2.GetCheckedItems() as List<object>;
                            HashSet<Guid> nextValues = null;
                            if(hideOffStateItem.Checked)
                                if(checkedItems1 != null)
                                    if(selected_trip_view_item.returnType == ReturnType.Guid || selected_trip_view_item.returnType == ReturnType.Quadro)
                                    {
                                        if(selected_trip_view_item != null)
                                            if(selected_trip_view_item.creationIndex >= 0)
                                            {
                                                if(stageData.stage != null)
                                                {
                                                    // The stage's value column is the stage array at the
                                                    // parameter's creationIndex, read through the getter
                                                    // for its return type.
                                                    arr = stageData.stage[selected_trip_view_item.creationIndex];
                                                    returns_type = selected_trip_view_item.returnType;
                                                    ao = ArrayOperations.get[(int)returns_type];
                                                    nextValues = new HashSet<Guid>(checkedItems1.Count);
                                                    foreach(var g in checkedItems1)
                                                        nextValues.Add((Guid)g);
                                                }
                                            }
                                    }
                            // The loop runs when a value filter was set up, or when hideOffState
                            // is false, in which case stages with Status 0 are dropped.
                            if(arr != null || !hideOffState)
                            {
                                var count = stages.Length;
                                var stagesSubset = new List<StatusStage>(count);
                                StatusStage stg = null;
                                for(var tn = 0; tn < count; tn++)
                                {
                                    stg = stages[tn];
                                    if(!hideOffState && stg.Status == 0)
                                        continue;
                                    if(arr != null)
                                    {
                                        // absIndex points into the full value array, so a stage
                                        // still finds its own value after earlier stages were
                                        // skipped.
                                        var objectValue = ao(arr, stg.absIndex);
                                        switch(returns_type)
                                        {
                                            case ReturnType.Guid:
                                                if(!nextValues.Contains((Guid)objectValue))
                                                    continue;
                                                break;
                                            case ReturnType.Quadro:
                                                // A Quadro value passes when any of its four Guids
                                                // is checked, and it is dropped only when none of
                                                // them is.
                                                var sqg = (Quadro<Guid>)objectValue;
                                                if(!nextValues.Contains(sqg.q1)
                                                    && !nextValues.Contains(sqg.q2)
                                                    && !nextValues.Contains(sqg.q3)
                                                    && !nextValues.Contains(sqg.q4))
                                                    continue;
                                                break;
                                        }
                                    }
                                    stagesSubset.Add(stg);
                                }
                                // The array is replaced only when something was removed, so an
                                // unfiltered pass keeps the original array.
                                if(count > stagesSubset.Count)
                                    stages = stagesSubset.ToArray();
                            }
                            break;
                        case ExtensionKind.SwitchOnOffChangeStages://Filtering switch change stages
                            // Switch filter: the checked items are cast to int, and a stage is
                            // kept when its int value is one of them.
                            var checkedItems = checkedComboEdit.GetCheckedItems() as List<object>;
                            HashSet<int> nextSwitchValues = null;
                            if(hideOffStateItem.Checked)
                                if(checkedItems != null)
                                    if(selected_trip_view_item != null)
                                        if(selected_trip_view_item.creationIndex >= 0)
                                        {
                                            if(stageData.stage != null)
                                            {
                                                // This filter reads the stage array five entries
                                                // past creationIndex, through getter 2, rather than
                                                // the array at creationIndex.
                                                arr = stageData.stage[selected_trip_view_item.creationIndex + 5];
                                                ao = ArrayOperations.get[2];
                                                nextSwitchValues = new HashSet<int>(checkedItems.Count);
                                                foreach(int num in checkedItems)
                                                    nextSwitchValues.Add(num);
                                            }
                                        }
                            if(arr != null || !hideOffState)
                            {
                                var count2 = stages.Length;
                                var stagesSubset2 = new List<StatusStage>(count2);
                                for(var i = 0; i < count2; i++)
                                {
                                    var statusStage = stages[i];
                                    if(!hideOffState && statusStage.Status == 0)
                                        continue;
                                    if(arr != null)
                                    {
                                        var objectValue2 = ao(arr, statusStage.absIndex);
                                        if(!nextSwitchValues.Contains((int)objectValue2))
                                            continue;
                                    }
                                    stagesSubset2.Add(statusStage);
                                }
                                if(count2 > stagesSubset2.Count)
                                {
                                    stages = stagesSubset2.ToArray();
                                }
                            }
                            break;
                        case ExtensionKind.NumValues:
                        case ExtensionKind.ArrayValue://Filtering number change stages
                            // Number filter: it is set up only when the filter is boolean or has a
                            // minimum or a maximum. With neither, the only pass left is the Status
                            // 0 removal.
                            if(hideOffStateItem.Checked)
                            {
                                if(filterReturnType == ReturnType.Bool
                                    || filterMin.HasValue || filterMax.HasValue)
                                {
                                    if(selected_trip_view_item != null)
                                        if(selected_trip_view_item.creationIndex >= 0)
                                            if(stageData.stage != null)
                                            {
                                                arr = stageData.stage[selected_trip_view_item.creationIndex];
                                                // For an ArrayIndex parameter, the value type is
                                                // looked up in arithmReturnTypes by its return type.
                                                // Any other parameter uses its return type
                                                // unchanged.
                                                returns_type =
                                                    selected_trip_view_item.addValueType == AddValueType.ArrayIndex ?
                                                    DevPrmInfo.arithmReturnTypes[(int)selected_trip_view_item.returnType] :
                                                    selected_trip_view_item.returnType;
                                                ao = ArrayOperations.get[(int)returns_type];
                                            }
                                }
                            }
                            if(arr != null || !hideOffState)
                            {
                                var length = stages.Length;
                                var stagesSubset = new List<StatusStage>(length);
                                for(var i = 0; i < length; i++)
                                {
                                    var statusStage = stages[i];
                                    if(!hideOffState && statusStage.Status == 0)
                                        continue;
                                    if(arr != null)
                                    {
                                        var objectValue = ao(arr, statusStage.absIndex);
                                        var a = 0.0;
                                        switch(returns_type)
                                        {
                                            case ReturnType.Double:
                                                a = (double)objectValue;
                                                break;
                                            case ReturnType.Time:
                                                var tsa = (TimeSpan)objectValue;
                                                a = tsa.TotalSeconds;
                                                break;
                                            case ReturnType.Guid:
                                                a = ((Guid)objectValue == Guid.Empty) ? 0 : 1;
                                                break;
                                            case ReturnType.Quadro:
                                                a = ((Quadro<Guid>)objectValue == Quadro<Guid>.Empty) ? 0 : 1;
                                                break;
                                            case ReturnType.String:
                                                a = string.IsNullOrEmpty((string)objectValue) ? 0 : 1;
                                                break;
                                            default:
                                                a = Convert.ToDouble(objectValue);
                                                break;
                                        }
                                        if(filterReturnType == ReturnType.Bool)
                                        {
                                            // With a boolean filter, a stage is dropped only when
                                            // filterBool has a value that differs from a. Without
                                            // a value, every stage passes.
                                            if(filterBool.HasValue && filterBool.Value != a)
                                                continue;
                                        }
                                        else
                                        {
                                            // The bounds are inclusive: with min 10 and max 20,
                                            // the values 10 and 20 are kept and 25 is dropped. A
                                            // bound without a value is not checked.
                                            if(filterMin.HasValue)
                                                if(filterMin.Value > a)
                                                    continue;
                                            if(filterMax.HasValue)
                                                if(a > filterMax.Value)
                                                    continue;
                                        }
                                    }
                                    stagesSubset.Add(statusStage);
                                }
                                if(length > stagesSubset.Count)
                                {
                                    stages = stagesSubset.ToArray();
                                }
                            }
                            break;
                    }
                }
                else
                    filterEnabledItem.Visibility = BarItemVisibility.Never;
                // The grid shows the filtered array, or nothing when there are no stages.
                gridControl.DataSource = stages;
                bandedGridView.CollapseAllGroups();
                if(stages != null)
                {
                    // int.MinValue is never a valid row handle, so no row is focused unless a case
                    // below sets q.
                    var q = int.MinValue;
                    if(is_trip_view)
                    {
                        if(stagePosition.FileId >= 0)
                        {
                            // The stage at the trip position, or the one before it, is found in
                            // the filtered array, and its index is turned into a grid row handle.
                            var subsetFilteredIndex = FindStageIndex(stages, stagePosition.FileId, stagePosition.DateTime, PositionType.ExactOrPevious);
                            q = bandedGridView.GetRowHandle(subsetFilteredIndex);//Not Row index in stages array, but row index among rows in stagesControl
                            // Without grouping, move_to_row replaces the position's row when it
                            // lies before that row and its stage ends no earlier than the position
                            // time.
                            if(!GroupStages)
                                if(0 <= move_to_row && move_to_row < q && stagePosition.DateTime <= stages[move_to_row].endDateTime)
                                    q = move_to_row;
                        }
                        else
                        {
                            // Grouped rows without a file position are found by the position's
                            // StatusId instead.
                            if(GroupStages)
                                if(stagePosition.StatusId >= 0)
                                    q = FindStageRowHandle(stagePosition.StatusId);
                        }
                    }
                    else if(!GroupStages)
                    {
                        // Outside trip view, Up focuses the first stage and any other direction
                        // focuses the last. An empty list focuses nothing.
                        if(stages.Length > 0)
                            q = move_to_position == PositionType.Up ? 0 : stages.Length - 1;
                    }
                    if(bandedGridView.IsValidRowHandle(q))
                    {
                        focusedRowHandle = q;
                        // The selection is cleared first, so only the focused row ends up
                        // selected.
                        bandedGridView.ClearSelection();
                        bandedGridView.FocusedRowHandle = focusedRowHandle;
                        bandedGridView.SelectRow(focusedRowHandle);
                    }
                }
            }
            finally
            {
                // Placed in finally so the grid always leaves update mode, even if the rebuild
                // throws.
                bandedGridView.EndUpdate();
            }
            // The parameter column is 4 pixels wider than the images, so an image 16 wide gives a
            // column of 20. It is 0 when there are no images.
            var xx = columnSize.Width > 0 ? columnSize.Width + 4 : 0;
            parameterColumn.Width = xx;
            // The column is hidden when stages are grouped or no status image exists.
            parameterColumn.Visible = !GroupStages && columnSize.Width > 0;
            // The first column takes the rest of the band. With bandWidth 200 and a visible column
            // 20 wide, it gets 180.
            firstColumn.Width = bandWidth - (parameterColumn.Visible ? xx : 0);
            mainBand.Width = bandWidth;
            // Scrolling waits until EndUpdate, once the rows and their layout are final.
            if(bandedGridView.IsValidRowHandle(focusedRowHandle))
                bandedGridView.MakeRowVisible(focusedRowHandle);
            // The handler is attached again only now, so the focus changes above raise no events,
            // and UpdateSelectedStage is called directly for the row that ended up focused.
            bandedGridView.FocusedRowChanged += OnFocusedRowChanged;
            UpdateSelectedStage();
        }
    }
}
