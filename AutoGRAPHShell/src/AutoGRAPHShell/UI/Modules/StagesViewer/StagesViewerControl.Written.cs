using System;
using System.Collections.Generic;
using System.Drawing;

using AGInterfaces;
using AGInterfaces.UI;

using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.TripsSelector;

using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CustomColumnSortEventArgs = DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs;
using SummaryItemType = DevExpress.Data.SummaryItemType;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    // Written: members the control's pieces call that neither copy holds, from their callers and the fields they use.
    public partial class StagesViewerControl
    {
        /// <summary>
        /// Adds the kept bands (with their nested bands and columns) for a stage tab, as the trips grid lays out its kept
        /// bands: each column the device parameter it names (by name or alias, with its kind of value), its value unbound;
        /// a column whose parameter the device lacks stays, empty. rowCount grows to the rows the columns stand on and
        /// maxImageSize to the largest status picture of their parameters.
        /// </summary>
        private void addStageColumn(GridBandCollection bands, BandedGridColumnCollection columns, GridGroupSummaryItemCollection groupSummary,
            List<AGFixedBandInfo> fixedBands, string stageTime, string stageDate, ref int rowCount, ref Size maxImageSize)
        {
            if (fixedBands == null)
                return;
            foreach (AGFixedBandInfo bandInfo in fixedBands)
            {
                GridBand band = bands.AddBand(bandInfo.caption);
                band.Tag = bandInfo;
                addStageColumn(band.Children, columns, groupSummary, bandInfo.children, stageTime, stageDate, ref rowCount, ref maxImageSize);
                foreach (AGFixedColumnInfo columnInfo in bandInfo.columns)
                {
                    DevPrmInfo devPrmInfo = string.IsNullOrWhiteSpace(columnInfo.alias)
                        ? DevPrmsGroupInfo.getPrmInfoByName(string.Empty, columnInfo.name, columnInfo.addValueType, deviceParameterGroups, out DevPrmsGroupInfo parent)
                        : DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, columnInfo.alias, columnInfo.addValueType, deviceParameterGroups, out parent);
                    BandedGridColumn column = devPrmInfo != null ? columns.AddField(devPrmInfo.name + '_' + devPrmInfo.addValueType) : columns.AddField(Guid.NewGuid().ToString());
                    column.UnboundType = UnboundColumnType.Object;
                    column.Caption = string.IsNullOrWhiteSpace(columnInfo.alias)
                        ? columnInfo.name + arr_columnNameAdd[(int)columnInfo.addValueType]
                        : "[" + columnInfo.alias + "]" + arr_columnNameAdd[(int)columnInfo.addValueType];
                    column.RowIndex = columnInfo.rowIndex;
                    column.RowCount = columnInfo.rowCount;
                    rowCount = Math.Max(rowCount, Math.Max(column.RowIndex + 1, column.RowCount));
                    column.Width = columnInfo.width;
                    column.Visible = true;
                    band.Columns.Add(column);
                    column.Tag = new TagObject(devPrmInfo, columnInfo);
                    if (devPrmInfo != null)
                    {
                        if (devPrmInfo.addValueType != AddValueType.None || devPrmInfo.totalValueType != TotalValueType.None)
                        {
                            column.SummaryItem.SummaryType = SummaryItemType.Custom;
                            groupSummary.Add(SummaryItemType.Custom, column.FieldName, column);
                        }
                        devPrmInfo.onStatusesInfo.updateImageSize(ref maxImageSize);
                        devPrmInfo.offStatusInfo.updateImageSize(ref maxImageSize);
                    }
                }
                if (bandInfo.description == null || !bandInfo.description.UseIndividualCaption)
                    band.Caption = BuildBandCaption(band, bandInfo.description != null && bandInfo.description.UseDefaultSubCaption);
            }
        }

        /// <summary>
        /// The value of a parameter column for the row's stage: the parameter's stage array (stageData.stage, at the
        /// parameter's creation index) at the stage's index, as the stage filters read it; null for other columns.
        /// </summary>
        private object GetCustomCellValue(GridView view, RowCellCustomDrawEventArgs e, IDisposable session)
        {
            DevPrmInfo devPrmInfo = (e.Column?.Tag as TagObject)?.devPrmInfo;
            if (devPrmInfo == null || devPrmInfo.creationIndex < 0 || stageData?.stage == null || devPrmInfo.creationIndex >= stageData.stage.Length)
                return null;
            var stage = view.GetRow(e.RowHandle) as StatusStage;
            Array values = stageData.stage[devPrmInfo.creationIndex];
            if (stage == null || values == null || stage.absIndex < 0 || stage.absIndex >= values.Length)
                return null;
            return ArrayOperations.get[(int)devPrmInfo.returnType](values, stage.absIndex);
        }

        /// <summary>
        /// Orders the status picture column (the one the designer sorts its own way) by the statuses' descriptions
        /// (parameterIndexes, built with the stages, ranks each status by its description; the off state first).
        /// </summary>
        private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column != parameterColumn || parameterIndexes == null || !(e.RowObject1 is StatusStage first) || !(e.RowObject2 is StatusStage second))
                return;
            e.Result = StatusRank(first.Status).CompareTo(StatusRank(second.Status));
            e.Handled = true;
        }

        private int StatusRank(int status)
        {
            return status > 0 && status < parameterIndexes.Length ? parameterIndexes[status] : 0;
        }

        /// <summary>
        /// After the parameters' tree is bound again (LoadStageTree), the node of the parameter focused before (its group and
        /// name, kept then) is focused again.
        /// </summary>
        private void OnNodesReloaded(object sender, EventArgs e)
        {
            var tree = (TreeList)sender;
            TreeListNode node = FindNode(tree, tree.Nodes);
            if (node != null)
                tree.FocusedNode = node;
        }

        private TreeListNode FindNode(TreeList tree, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (tree.GetDataRecordByNode(node) is SwitchTreeListNode record && record.groupName == groupName && record.name == parameterName)
                    return node;
                TreeListNode found = FindNode(tree, node.Nodes);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
