/*
 * Builds the bands, columns and group summaries of a banded grid view for the stages viewer, and
 * works out how many header rows and how tall the rows must be. InitializePendingBandsAndColumns
 * trims the view back to fixed counts, then adds columns either from the kmj band tree through the
 * recursive AddBandsAndColumns or from the flat parameter list in prms. Each call threads a row
 * count and an image size through by ref, and both come back out as view settings.
 * InitializePendingColumnsWithMergedHeaders recomputes the same two values, into knq, from the
 * TripsSelector.TagObject tags that AddBandsAndColumns leaves on the columns of kph.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraBars;
using System.Drawing;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.DataBase;
using AutoGRAPHShell.UI.Controls;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        private void InitializePendingBandsAndColumns(
            GridControl gridControl,
            int bandsCount, int columnsCount, int groupsCount,
            bool hasArrays, bool hasSwitchConditions,
            DevPrmsGroupInfo[] prms,
            ref Size imSize)
        {
            // Work goes on only when there are no arrays or when switch conditions are present;
            // otherwise the method returns at once and imSize is left as the caller passed it. On
            // the going-on path imSize is emptied first, so it stays empty if no usable view is
            // found below.
            if (!hasArrays || hasSwitchConditions) { imSize = Size.Empty; }
            else return;

            // An AdvBandedGridView is tried first, and isAdvanced records that so the extra row
            // settings further down are applied only to that kind of view.
            var advView = gridControl.FocusedView as AdvBandedGridView;
            bool isAdvanced = advView != null;
            BandedGridView aGridView = isAdvanced ? advView : gridControl.FocusedView as BandedGridView;
            if (aGridView == null) return;

            // kob keeps the parameter groups so that the name and alias lookups in
            // AddBandsAndColumns search this same set.
            kob = prms;
            // BeginUpdate pairs with the EndUpdate in the finally block, so the view is redrawn
            // once even if adding columns throws.
            aGridView.BeginUpdate();
            try
            {
                // Bands, columns and group summaries are removed from the end until only the first
                // bandsCount, columnsCount and groupsCount remain; when a count is already at or
                // below its limit nothing is removed.
                while (aGridView.Bands.Count > bandsCount)
                {
                    aGridView.Bands.RemoveAt(aGridView.Bands.Count - 1);
                }
                while (aGridView.Columns.Count > columnsCount)
                {
                    aGridView.Columns.RemoveAt(aGridView.Columns.Count - 1);
                }
                while (aGridView.GroupSummary.Count > groupsCount)
                {
                    aGridView.GroupSummary.RemoveAt(aGridView.GroupSummary.Count - 1);
                }
                // goFurther starts at one row and only grows, to the largest of each column's row
                // index plus one and its row count.
                int goFurther  = 1;
                if (hasArrays)
                {
                    // With no selected node the name and alias are both empty, so every lookup in
                    // AddBandsAndColumns is made with an empty device name or alias.
                    var node = (SwitchTreeListNode)kpu.EditValue;
                    string name, alias;
                    if (node != null)
                    {
                        name = node.name;
                        alias = node.alias;
                    }
                    else { name = alias = string.Empty; }
                    this.AddBandsAndColumns(aGridView.Bands, aGridView.Columns, aGridView.GroupSummary,
                        kmj, name, alias, ref goFurther, ref imSize);
                }
                else if (prms != null)
                {
                    // addType, lastName and lastBand are passed by ref to every AddParameterColumn
                    // call, so each call sees the values the previous call left.
                    AddValueType addType = AddValueType.None;
                    string lastName = null;
                    GridBand lastBand = null;
                    foreach (var prmObj in prms)
                    {
                        // A plain DevPrmInfo entry is added directly; a group is added only if at
                        // least one child has columnMerged, so groups with none, or with an empty
                        // array, are skipped.
                        if (prmObj is DevPrmInfo prm)
                        {
                            this.AddParameterColumn(prm, aGridView.Bands, aGridView.Columns, aGridView.GroupSummary, ref goFurther, ref addType, ref lastName, ref lastBand, ref imSize);
                        }
                        else if (prmObj.devPrmInfoArray.Any(p => p.columnMerged))
                        {
                            // The group gets its own centered band, and lastBand is cleared before
                            // and after its children so that no band is carried into or out of the
                            // group.
                            var bgb = aGridView.Bands.AddBand(prmObj.caption);
                            bgb.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                            lastBand = null;
                            foreach (var childPrm in prmObj.devPrmInfoArray)
                            {
                                this.AddParameterColumn(childPrm, bgb.Children, aGridView.Columns, aGridView.GroupSummary, ref goFurther, ref addType, ref lastName, ref lastBand, ref imSize);
                            }
                            lastBand = null;
                        }
                    }
                }
                // When no column needs more than one row, every column is forced back to a single
                // row.
                if (goFurther == 1)
                {
                    foreach (BandedGridColumn bgc in aGridView.Columns) { bgc.RowCount = 1; }
                }

                if (isAdvanced)
                {
                    // kpy, kpi and kpt take the computed row count, and vertical lines are shown
                    // only when there is more than one row.
                    kpy.RowCount = goFurther;
                    kpi.RowCount = goFurther;
                    kpt.RowCount = goFurther;

                    aGridView.OptionsView.ShowVerticalLines =
                        goFurther > 1 ? DefaultBoolean.True : DefaultBoolean.False;
                }
            }
            finally { aGridView.EndUpdate(); }

            // The row height follows the largest status image height gathered above, and it is set
            // after EndUpdate.
            aGridView.RowHeight = imSize.Height;
        }
        private void InitializePendingColumnsWithMergedHeaders()
        {
            // The result is the largest of 1, each tagged column's RowIndex + 1 and its RowCount;
            // for example, a column at RowIndex 2 with RowCount 1 raises it to 3.
            int minAvailableRowIndex = 1;
            knq = Size.Empty;
            var pendingColumns = kph.Columns.Where(cl => cl.Tag is TripsSelector.TagObject);
            foreach (BandedGridColumn column in pendingColumns)
            {
                int nextAvailableRowIndex = column.RowIndex + 1;
                if (minAvailableRowIndex < nextAvailableRowIndex) minAvailableRowIndex = nextAvailableRowIndex;
                if (minAvailableRowIndex < column.RowCount) minAvailableRowIndex = column.RowCount;
                DevPrmInfo prmInfo = ((TripsSelector.TagObject)column.Tag).devPrmInfo;
                // A column whose tag has no parameter still counts toward the row total, but it
                // adds nothing to the image size.
                if (prmInfo == null) continue;
                DevSwitchPrmStatusInfo[] arr = null;
                // Dynamic statuses come from kng only when kng exists. The table-of-values kinds
                // look the parameter's name up in valArrays, leaving arr null if the name or the
                // dictionary is missing. The other two kinds take a shared array, and any other
                // kind leaves arr null. When kng is null, onStatusesInfo is used.
                if (prmInfo.hasDynamicStatuses && this.kng != null)
                {
                    switch (prmInfo.onStatusesDefined)
                    {
                        case StatusesDefinedType.TableOfValues:
                        case StatusesDefinedType.TableOfValuesAdvanced:
                        case StatusesDefinedType.TableOfValuesForCustomTrip:
                        case StatusesDefinedType.TableOfValuesInHSP:
                        case StatusesDefinedType.TableOfValuesInHSPChangeable:
                        case StatusesDefinedType.TableOfValuesInHSPChangeableTest:
                        case StatusesDefinedType.TableOfValuesInHSPChangeableFourParam:
                        case StatusesDefinedType.TableOfValuesInHSPChangeableAttention:
                            if (this.kng.valArrays != null)
                            {
                                this.kng.valArrays.TryGetValue(prmInfo.name, out arr);
                            }
                            break;
                        case StatusesDefinedType.GroupOfFrequenties:
                            arr = this.kng.gfArray;
                            break;
                        case StatusesDefinedType.DirectValues:
                            arr = this.kng.dvArray;
                            break;
                    }
                }
                else arr = prmInfo.onStatusesInfo;
                // knq is passed by ref so that both the on-status and off-status sets of every
                // column can update the one shared size.
                DevSwitchPrmStatusInfoExtender.updateImageSize(arr, ref knq);
                DevSwitchPrmStatusInfoExtender.updateImageSize(prmInfo.offStatusInfo, ref knq);
            }
            if (kph != null)
            {
                kpy.RowCount = minAvailableRowIndex;
                kpi.RowCount = minAvailableRowIndex;
                kpt.RowCount = minAvailableRowIndex;
                kph.OptionsView.ShowVerticalLines =
                    minAvailableRowIndex > 1 ? DefaultBoolean.True : DefaultBoolean.False;
            }
            kph.RowHeight = knq.Height;
        }
        /// <summary>
        /// Recursive: for each band description, a band is added and its child bands are built
        /// under it before its own columns. minIndex and imSize accumulate across the whole tree.
        /// </summary>
        private void AddBandsAndColumns(
            GridBandCollection bands,
            BandedGridColumnCollection columns, GridGroupSummaryItemCollection gSumms,
            List<AGFixedBandInfo> infos, string devName, string alias, ref int minIndex, ref Size imSize)
        {
            foreach (AGFixedBandInfo gfb in infos)
            {
                BandedGridColumn bgc;
                GridBand newBand = bands.AddBand(gfb.caption);
                newBand.Tag = gfb;
                newBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                if (gfb.children.Count > 0)
                {
                    this.AddBandsAndColumns(newBand.Children, columns, gSumms, gfb.children, devName, alias, ref minIndex, ref imSize);
                }
                foreach (AGFixedColumnInfo gfc in gfb.columns)
                {
                    DevPrmsGroupInfo grp;
                    // A blank alias means the column is found by its name on devName; otherwise it
                    // is found by its alias on the selected alias. Both lookups search kob.
                    DevPrmInfo prmInfo = string.IsNullOrWhiteSpace(gfc.alias) ?
                        DevPrmsGroupInfo.getPrmInfoByName(
                            devName, gfc.name, gfc.addValueType, kob, out grp) :
                        DevPrmsGroupInfo.getPrmInfoByAlias(
                            alias, gfc.alias, gfc.addValueType, kob, out grp);
                    // A found parameter gives a bound field named from its name, sDelimeter and
                    // the additional value type, and the group summary below uses that same name.
                    // If nothing is found, the column is left unbound.
                    bgc = prmInfo == null ?
                        columns.Add() : columns.AddField(prmInfo.name + this.sDelimeter + prmInfo.addValueType.ToString());
                    // arr_columnNameAdd is indexed by the enum's integer value, so it needs an
                    // entry for every AddValueType value.
                    bgc.Caption = string.IsNullOrWhiteSpace(gfc.alias) ?
                        gfc.name + arr_columnNameAdd[(int)gfc.addValueType] :
                        this.prefix + gfc.alias + this.sufix + arr_columnNameAdd[(int)gfc.addValueType];
                    bgc.OptionsColumn.ShowCaption = true;
                    bgc.Width = gfc.width;
                    bgc.RowIndex = gfc.rowIndex;
                    bgc.RowCount = gfc.rowCount;
                    {
                        // For example, rowIndex 1 with rowCount 2 gives lastRow 2, so minIndex
                        // becomes at least 2.
                        int lastRow = bgc.RowIndex + 1;
                        if (minIndex < lastRow) minIndex = lastRow;
                        if (minIndex < bgc.RowCount) minIndex = bgc.RowCount;
                    }
                    bgc.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                    bgc.Visible = true;
                    newBand.Columns.Add(bgc);
                    if (prmInfo != null)
                    {
                        switch (prmInfo.hAlignment)
                        {
                            case HAlignment.Auto:
                                // Auto alignment centers logic values. It puts engineering units,
                                // time and formats wrapped in brackets such as "[x]" to the left,
                                // and everything else to the right.
                                bgc.AppearanceCell.TextOptions.HAlignment =
                                    prmInfo.returnType == ReturnType.Logic ? HorzAlignment.Center :
                                    prmInfo.returnType != ReturnType.EngineeringUnits && prmInfo.returnType != ReturnType.Time
                                    && (string.IsNullOrEmpty(prmInfo.format) || prmInfo.format.First() != '[' || prmInfo.format.Last() != ']') ?
                                    HorzAlignment.Far : HorzAlignment.Near;
                                break;
                            case HAlignment.Left:
                                bgc.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                                break;
                            case HAlignment.Center:
                                bgc.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                                break;
                            case HAlignment.Right:
                                bgc.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                                break;
                        }

                        // A custom summary is set up on the column and in the group summaries only
                        // when there is an additional or a total value type.
                        if (prmInfo.addValueType != AddValueType.None || prmInfo.totalValueType != TotalValueType.None)
                        {
                            bgc.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                            gSumms.Add(
                                DevExpress.Data.SummaryItemType.Custom, prmInfo.name + this.sDelimeter + prmInfo.addValueType.ToString(), bgc);
                        }
                        // This tag is what InitializePendingColumnsWithMergedHeaders later finds
                        // on the column to recompute the rows and image size.
                        bgc.Tag = new TripsSelector.TagObject(prmInfo, gfc);
                        DevSwitchPrmStatusInfo[] arr = null;
                        // The status array is chosen by the same rules as in
                        // InitializePendingColumnsWithMergedHeaders, but here it grows the
                        // caller's imSize.
                        if (prmInfo.hasDynamicStatuses && this.kng != null)
                        {
                            switch (prmInfo.onStatusesDefined)
                            {
                                case StatusesDefinedType.TableOfValues:
                                case StatusesDefinedType.TableOfValuesAdvanced:
                                case StatusesDefinedType.TableOfValuesForCustomTrip:
                                case StatusesDefinedType.TableOfValuesInHSP:
                                case StatusesDefinedType.TableOfValuesInHSPChangeable:
                                case StatusesDefinedType.TableOfValuesInHSPChangeableTest:
                                case StatusesDefinedType.TableOfValuesInHSPChangeableFourParam:
                                case StatusesDefinedType.TableOfValuesInHSPChangeableAttention:
                                    if (this.kng.valArrays != null)
                                    {
                                        this.kng.valArrays.TryGetValue(prmInfo.name, out arr);
                                    }
                                    break;
                                case StatusesDefinedType.GroupOfFrequenties:
                                    arr = this.kng.gfArray;
                                    break;
                                case StatusesDefinedType.DirectValues:
                                    arr = this.kng.dvArray;
                                    break;
                            }
                        }
                        else arr = prmInfo.onStatusesInfo;
                        DevSwitchPrmStatusInfoExtender.updateImageSize(arr, ref imSize);
                        DevSwitchPrmStatusInfoExtender.updateImageSize(prmInfo.offStatusInfo, ref imSize);
                    }
                    else bgc.Tag = new TripsSelector.TagObject(null, gfc);
                }
                // The caption from the description is replaced by a built one unless the
                // description asks for an individual caption. The default sub-caption flag is
                // passed only when a description exists and sets it.
                if (gfb.description == null || !gfb.description.UseIndividualCaption)
                    newBand.Caption = this.BuildBandCaption(newBand, gfb.description != null && gfb.description.UseDefaultSubCaption);
            }
        }
    }
}
