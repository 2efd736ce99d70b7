/*
 * Rebuilds and sizes the banded grid that shows stages. ApplyBandLayout trims bands, columns and
 * group summaries down to requested counts, then adds either one stage column or columns for
 * device parameters, putting each group that has a ByBit parameter under its own caption band. The
 * add methods accumulate the largest status image size, which then sets the row height.
 * UpdateColumnImageSizes recomputes that size and the row count of the three fixed columns from
 * the visible columns and the current stage data. RebindGridPreservingFocus rebinds the data
 * source so GroupStages takes effect, resizes the fixed columns, restores the focused row and then
 * calls UpdateSelectedStage.
 */
namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    using Classes;
    using AGInterfaces;
    using AGInterfaces.UI;
    using AutoGRAPHShell.UI.Modules.TripsSelector;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Элемент управления для просмотра галсов.
    /// </summary>
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// Перестроение полос и колонок таблицы.
        /// </summary>
        /// <param name="grid">Таблица.</param>
        /// <param name="bands">Требуемое количество полос.</param>
        /// <param name="columns">Требуемое количество колонок.</param>
        /// <param name="summaries">Требуемое количество строк с итогами с группировке.</param>
        /// <param name="newStage">Флаг нового галса.</param>
        /// <param name="clearLast">Флаг очистки последней строки.</param>
        /// <param name="groups">Информации о параметрах в нужном порядке.</param>
        /// <param name="maxImageSize">Размер самой большой картинки.</param>
        private void ApplyBandLayout(GridControl grid, int bands, int columns, int summaries, bool newStage, bool clearLast, DevPrmsGroupInfo[] groups, ref Size maxImageSize)
        {
            // A new stage requested without clearing the last row leaves the layout untouched, and
            // maxImageSize keeps the caller's value.
            if (newStage && !clearLast)
            {
                return;
            }

            // Reset here so the add methods below accumulate only image sizes belonging to the new
            // layout.
            maxImageSize = Size.Empty;

            // AdvBandedGridView is tried first; isAdvancedView later decides whether the fixed
            // columns' row counts and vertical lines are updated, which a plain BandedGridView
            // does not get.
            BandedGridView view = grid.FocusedView as AdvBandedGridView;
            bool isAdvancedView = view != null;
            if (!isAdvancedView)
            {
                view = grid.FocusedView as BandedGridView;
            }

            if (view != null)
            {
                // The groups are stored even when newStage is set and they are not used to build
                // columns.
                this.deviceParameterGroups = groups;
                try
                {
                    // BeginUpdate with EndUpdate in finally batches all removals and additions
                    // into one redraw and releases the lock even if an add throws.
                    view.BeginUpdate();
                    // Items are removed from the end, so the first entries up to the requested
                    // count survive; for example 5 bands with bands = 2 removes indices 4, 3 and
                    // 2, and a count already at or below the target removes nothing.
                    while (view.Bands.Count > bands)
                    {
                        view.Bands.RemoveAt(view.Bands.Count - 1);
                    }

                    while (view.Columns.Count > columns)
                    {
                        view.Columns.RemoveAt(view.Columns.Count - 1);
                    }

                    while (view.GroupSummary.Count > summaries)
                    {
                        view.GroupSummary.RemoveAt(view.GroupSummary.Count - 1);
                    }

                    // colmnCnt starts at 1 and is passed by ref to the add methods, which may
                    // raise it; its final value is the number of stacked rows per record.
                    int colmnCnt = 1;
                    if (newStage)
                    {
                        // The stage column takes its captions from the selected node's name and
                        // alias; with no selected node both are empty.
                        SwitchTreeListNode node = (SwitchTreeListNode)NodeEditItem.EditValue;
                        string stageTime;
                        string stageDate;
                        if (node != null)
                        {
                            stageTime = node.name;
                            stageDate = node.alias;
                        }
                        else
                        {
                            stageTime = stageDate = string.Empty;
                        }

                        this.addStageColumn(view.Bands, view.Columns, view.GroupSummary, this.FixedBands, stageTime, stageDate, ref colmnCnt, ref maxImageSize);
                    }
                    else if (groups != null)
                    {
                        AddValueType lastAddType = AddValueType.Field;
                        string lastDevice = null;
                        GridBand lastDeviceBand = null;
                        foreach (DevPrmsGroupInfo group in groups)
                        {
                            // Single parameters are added to the top-level bands; lastAddType,
                            // lastDevice and lastDeviceBand carry state from one add call to the
                            // next.
                            if (group is DevPrmInfo singlePrm)
                            {
                                this.AddParameterColumn(singlePrm, view.Bands, view.Columns, view.GroupSummary, ref colmnCnt, ref lastAddType, ref lastDevice, ref lastDeviceBand, ref maxImageSize);
                            }
                            else
                            {
                                // A group with no ByBit parameter is skipped entirely and adds no
                                // columns.
                                if (group.devPrmInfoArray.Any(p => p.onStatusesDefined == StatusesDefinedType.ByBit))
                                {
                                    GridBand groupBand = view.Bands.AddBand(group.caption);
                                    groupBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                                    // Clearing lastDeviceBand before and after the group keeps
                                    // parameters inside it from reusing a device band from
                                    // outside, and the next parameter outside from reusing one
                                    // from inside.
                                    lastDeviceBand = null;
                                    DevPrmInfo[] prms = group.devPrmInfoArray;
                                    for (int i = 0; i < prms.Length; i++)
                                    {
                                        DevPrmInfo prm = prms[i];
                                        this.AddParameterColumn(prm, groupBand.Children, view.Columns, view.GroupSummary, ref colmnCnt, ref lastAddType, ref lastDevice, ref lastDeviceBand, ref maxImageSize);
                                    }

                                    lastDeviceBand = null;
                                }
                            }
                        }
                    }

                    // With a single row per record every column is forced back to one row,
                    // dropping a multi-row setting left by an earlier layout.
                    if (colmnCnt == 1)
                    {
                        foreach (BandedGridColumn col in view.Columns.Cast<object>())
                        {
                            col.RowCount = 1;
                        }
                    }

                    if (isAdvancedView)
                    {
                        this.parameterColumn.RowCount = colmnCnt;
                        this.firstColumn.RowCount = colmnCnt;
                        this.descriptionColumn.RowCount = colmnCnt;

                        // Vertical lines are shown only when a record spans more than one row.
                        view.OptionsView.ShowVerticalLines = colmnCnt > 1 ? DefaultBoolean.True : DefaultBoolean.False;

                    }
                }
                finally
                {
                    view.EndUpdate();
                }

                view.RowHeight = maxImageSize.Height;
            }
        }

        private void UpdateColumnImageSizes()
        {
            // colCount becomes the largest of RowIndex + 1 and RowCount over visible columns; a
            // column at RowIndex 2 with RowCount 1 gives 3.
            int colCount = 1;
            Size size = Size.Empty;
            foreach (BandedGridColumn col in this.bandedGridView.Columns.Where(col => col.Visible))
            {
                int rowCnt = col.RowIndex + 1;
                if (colCount < rowCnt)
                {
                    colCount = rowCnt;
                }

                if (colCount < col.RowCount)
                {
                    colCount = col.RowCount;
                }

                // Every visible column's Tag is cast to TagObject; a column without devPrmInfo
                // counts only toward colCount.
                TagObject tag = (TagObject)col.Tag;
                DevPrmInfo devPrmInfo = tag.devPrmInfo;
                if (devPrmInfo != null)
                {
                    AGInterfaces.DevSwitchPrmStatusInfo[] vals = null;
                    // Dynamic statuses come from the current stageData: by parameter name from
                    // valArrays for most types, or from gfArray or dvArray; a type not listed
                    // leaves vals null.
                    if (devPrmInfo.hasDynamicStatuses)
                    {
                        switch (devPrmInfo.onStatusesDefined)
                        {
                            case StatusesDefinedType.ByFieldValue:
                            case StatusesDefinedType.ByValueDescription:
                            case StatusesDefinedType.ByBit:
                            case StatusesDefinedType.ByHardwareArray:
                            case StatusesDefinedType.ByFormula:
                            case StatusesDefinedType.ByModule:
                            case StatusesDefinedType.ByJournal:
                            case StatusesDefinedType.ByForwardValue:
                                if (stageData.valArrays != null)
                                {
                                    this.stageData.valArrays.TryGetValue(devPrmInfo.name, out vals);
                                }

                                break;

                            case StatusesDefinedType.ByGFValue:
                                vals = this.stageData.gfArray;

                                break;

                            case StatusesDefinedType.ByDVValue:
                                vals = this.stageData.dvArray;

                                break;
                        }
                    }
                    else
                    {
                        // Static statuses are taken from the parameter itself.
                        vals = devPrmInfo.onStatusesInfo;
                    }

                    // size is passed by ref through every column's on and off statuses, so it ends
                    // as the accumulated size over all visible parameter columns.
                    vals.updateImageSize(ref size);
                    devPrmInfo.offStatusInfo.updateImageSize(ref size);
                }
            }

            if (!(this.bandedGridView is null))
            {
                this.parameterColumn.RowCount = colCount;
                this.firstColumn.RowCount = colCount;
                this.descriptionColumn.RowCount = colCount;

                this.bandedGridView.OptionsView.ShowVerticalLines = colCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
            }

            this.gridSize = size;
            this.bandedGridView.RowHeight = this.gridSize.Height;
        }

        private void RebindGridPreservingFocus(BandedGridView view, FocusedRowChangedEventHandler rowChangedHandler)
        {
            GridControl grid = view.GridControl;
            grid.BeginUpdate();
            // Focus is saved as a data source index because row handles change when grouping
            // changes; a non-data focused row, such as a group row, falls back to index 0.
            int rowHandle = view.IsDataRow(view.FocusedRowHandle) ? view.GetDataSourceRowIndex(view.FocusedRowHandle) : 0;
            object datasource = grid.DataSource;
            // The handler is detached so rebinding and refocusing raise no focus-change handling.
            view.FocusedRowChanged -= rowChangedHandler;
            // Clearing and reassigning DataSource makes the grid rebind with the new GroupIndex: 1
            // groups by the parameter column when GroupStages is set, -1 removes that grouping.
            grid.DataSource = null;
            this.parameterColumn.GroupIndex = this.GroupStages ? 1 : -1;
            grid.DataSource = datasource;
            view.CollapseAllGroups();
            grid.EndUpdate();

            // Example: columnSize.Width 60 gives a parameter column 64 wide; a width of 0 gives
            // width 0, and that column is then hidden.
            int deviceAreaOffset = this.columnSize.Width;
            int dateColWidthOffset = 0;
            if (deviceAreaOffset > 0)
            {
                dateColWidthOffset = this.columnSize.Width + 4;
            }

            int dateColWidth = dateColWidthOffset;
            this.parameterColumn.Width = dateColWidth;
            this.parameterColumn.Visible = !this.GroupStages && this.columnSize.Width > 0;
            // firstColumn takes the rest of bandWidth; with bandWidth 300 and a visible 64-wide
            // parameter column it gets 236, and with the column hidden it gets all 300.
            this.firstColumn.Width = this.bandWidth - (this.parameterColumn.Visible ? dateColWidth : 0);
            this.mainBand.Width = this.bandWidth;
            if (rowHandle >= 0)
            {
                // The saved index is converted back to a handle in the new layout; a negative
                // handle means the row cannot be focused, so focus is left as is.
                int rowHandleType = view.GetRowHandle(rowHandle);
                if (rowHandleType >= 0)
                {
                    view.ClearSelection();
                    view.FocusedRowHandle = rowHandleType;
                    view.SelectRow(rowHandleType);
                }
            }

            // The handler is reattached before UpdateSelectedStage, which is called directly
            // because the restored focus raised no event.
            view.FocusedRowChanged += rowChangedHandler;

            this.UpdateSelectedStage();
        }
    }
}
