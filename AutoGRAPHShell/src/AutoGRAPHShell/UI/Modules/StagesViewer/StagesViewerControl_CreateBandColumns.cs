/*
 * Builds the banded columns of the stages grid and handles its cell, group-row, skin and mouse
 * events. AddParameterColumn is called once per parameter in display order, and its ref arguments
 * carry the previous parameter's name, add-value type, band, row count and largest status image
 * size from one call to the next. That carried state lets an Alpha/Beta pair of one parameter
 * share a two-row band, and lets a Combined parameter sit under the previous band's single column.
 * UpdateStatusColors derives the on/off palettes from stageData, and OnGroupRowCustomDraw reads
 * them by status index, so they reflect stageData only as of the last UpdateStatusColors call.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl
    {
        /// <summary>
        /// Adds one grid column for a parameter and either starts a new band for it or stacks it as
        /// the second row of the band from the previous call. The outcome depends on what the
        /// earlier calls left in addValueTypePrev, namePrev and gridBandPrev, so calls must follow
        /// column order with the same variables. rowCount is only ever raised to 2 here, and
        /// maxSegmentSize only grows through updateImageSize.
        /// </summary>
        private void AddParameterColumn(DevPrmInfo devPrmInfo, GridBandCollection gridBandCollectionAdvBandedGridViewStagesByTime,
            BandedGridColumnCollection gridColumnCollectionAdvBandedGridViewStagesByTime, GridGroupSummaryItemCollection
            gridGroupSummaryItemCollectionAdvBandedGridViewStagesByTime, ref int rowCount, ref AddValueType addValueTypePrev,
            ref string namePrev, ref GridBand gridBandPrev, ref Size maxSegmentSize)
        {
            // Parameters with no row placement get no column, and the carried state is left
            // untouched for the next parameter.
            if (devPrmInfo.row == ValueRow.None)
                return;

            // The field name joins the parameter name and its add-value type, so one parameter can
            // have one column per add-value type; the group summary item below uses the same
            // string.
            var gridColumn = gridColumnCollectionAdvBandedGridViewStagesByTime.AddField(devPrmInfo.name + '_' + devPrmInfo.addValueType.ToString());

            gridColumn.OptionsColumn.ShowCaption = true;
            gridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;

            switch (devPrmInfo.hAlignment)
            {
                case HAlignment.Default:
                    // Default alignment: bit fields are centred. MachineMode and NetConsumers
                    // values are left-aligned, as are values whose format is wrapped in square
                    // brackets, for example "[x]". All other values are right-aligned.
                    gridColumn.AppearanceCell.TextOptions.HAlignment = devPrmInfo.returnType == ReturnType.BitField ? HorzAlignment.Center
                        : devPrmInfo.returnType != ReturnType.MachineMode && devPrmInfo.returnType != ReturnType.NetConsumers
                        && (string.IsNullOrEmpty(devPrmInfo.format) || devPrmInfo.format.First() != '[' || devPrmInfo.format.Last() != ']')
                        ? HorzAlignment.Far : HorzAlignment.Near;
                    break;
                case HAlignment.Left:
                    gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                case HAlignment.Center:
                    gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                case HAlignment.Right:
                    gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
            }

            // arr_columnNameAdd is indexed by the enum's integer value, so it needs an entry for
            // every AddValueType.
            gridColumn.Caption = devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType];
            // Custom summaries are requested for both the footer and the group rows whenever the
            // column has an add-value or total type; the values themselves are computed elsewhere.
            if (devPrmInfo.addValueType != AddValueType.None || devPrmInfo.totalValueType != TotalValueType.None)
            {
                gridColumn.SummaryItem.SummaryType = SummaryItemType.Custom;
                gridGroupSummaryItemCollectionAdvBandedGridViewStagesByTime.Add(SummaryItemType.Custom, devPrmInfo.name + '_'
                + devPrmInfo.addValueType.ToString(), gridColumn);
            }


            gridColumn.Width = devPrmInfo.columnWidth;
            // value selects the row layout used below. Mean means no layout case applies. Alpha
            // and Beta keep Mean unless they start a new Combined parameter, while Delta and plain
            // columns always use their own row setting.
            var value = ValueRow.Mean;
            if (devPrmInfo.row == ValueRow.Combined && namePrev != devPrmInfo.name)
                value = devPrmInfo.row;
            switch (devPrmInfo.addValueType)
            {
                // The Alpha/Beta/Delta chain only advances for consecutive columns of the same
                // parameter. Example: x_Alpha then x_Beta gives Beta, so the Beta column joins the
                // Alpha band. A Beta after y_Alpha, or after a plain column, resets the chain to
                // None.
                case AddValueType.Alpha:
                    addValueTypePrev = devPrmInfo.addValueType;
                    break;
                case AddValueType.Beta:
                    addValueTypePrev = addValueTypePrev == AddValueType.Alpha && namePrev == devPrmInfo.name ? devPrmInfo.addValueType : AddValueType.None;
                    break;
                case AddValueType.Delta:
                    addValueTypePrev = addValueTypePrev == AddValueType.Beta && namePrev == devPrmInfo.name ? devPrmInfo.addValueType : AddValueType.None;
                    value = devPrmInfo.row;
                    break;
                default:
                    addValueTypePrev = AddValueType.None;
                    value = devPrmInfo.row;
                    break;
            }

            bool joinedToPrevBand = false;
            switch (addValueTypePrev)
            {
                // A chained Beta goes in row 1 under the Alpha column. The band caption drops the
                // add-value suffix because the band now holds both columns.
                case AddValueType.Beta:
                    gridBandPrev.Caption = devPrmInfo.caption;
                    gridColumn.RowIndex = 1;
                    rowCount = 2;
                    joinedToPrevBand = true;
                    break;
                case AddValueType.Delta:
                    // A chained Delta gets its own band, but it spans both rows so it lines up
                    // with the two-row Alpha/Beta band beside it.
                    gridColumn.RowCount = 2;
                    break;
            }

            if (!joinedToPrevBand)
            {
                switch (value)
                {
                    // A Total column spans both rows of its own band.
                    case ValueRow.Total:
                        gridColumn.RowCount = 2;
                        break;
                    // A Combined column joins the previous band only if that band's last column is
                    // a single-row column in row 0. A band that already holds two rows, or one
                    // tall column, is left alone and a new band is created instead.
                    case ValueRow.Combined:
                        if (gridBandPrev != null)
                        {
                            var lastColumn = gridBandPrev.Columns[gridBandPrev.Columns.Count - 1];
                            if (lastColumn.RowIndex == 0 && lastColumn.RowCount == 1)
                            {
                                // The previous parameter is recovered from the TagObject stored on
                                // its column when that column was added.
                                var devPrmInfoPrev = lastColumn.Tag is TagObject tagObject ? tagObject.devPrmInfo : null;
                                // The joined band's caption is both column captions with fontName
                                // between them, e.g. "A" and "B" give "A <fontName> B".
                                gridBandPrev.Caption = string.Format("{0} {1} {2}", devPrmInfoPrev.caption + arr_columnNameAdd[(int)devPrmInfoPrev.addValueType], fontName,
                                devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType]);
                                gridColumn.RowIndex = 1;
                                rowCount = 2;
                                joinedToPrevBand = true;
                                if (devPrmInfo.toolTip != null)
                                {
                                    // The tooltip keeps the previous parameter's text and appends
                                    // this one after a " | " separator and a line break. If the
                                    // band had none, this tooltip becomes the band's tooltip and
                                    // image 0 is turned on.
                                    if (string.IsNullOrEmpty(gridBandPrev.ToolTip))
                                    {
                                        gridBandPrev.ToolTip = devPrmInfo.toolTip;
                                        gridBandPrev.ImageIndex = 0;
                                    }
                                    else
                                        gridBandPrev.ToolTip += string.Format("{0} {1} {2}", " | ", Environment.NewLine, devPrmInfo.toolTip);
                                }
                            }
                        }
                        break;
                }
            }

            if (!joinedToPrevBand)
            {
                // The new band becomes gridBandPrev, so a following Beta or Combined column can
                // join it.
                gridBandPrev = gridBandCollectionAdvBandedGridViewStagesByTime.AddBand(devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType]);
                gridBandPrev.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                // The band image is only assigned when there is a tooltip, and it sits at the far
                // edge of the header.
                gridBandPrev.ImageAlignment = System.Drawing.StringAlignment.Far;
                if (devPrmInfo.toolTip != null)
                {
                    gridBandPrev.ToolTip = devPrmInfo.toolTip;
                    gridBandPrev.ImageIndex = 0;
                }
            }

            // namePrev is updated only after the join decisions, because they compare against the
            // previous parameter's name.
            namePrev = devPrmInfo.name;

            gridColumn.Visible = true;
            // The Tag is read back when a later Combined column joins this band.
            gridColumn.Tag = new TagObject(devPrmInfo, null);
            gridBandPrev.Columns.Add(gridColumn);
            AGInterfaces.DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfo = null;
            // Parameters with dynamic statuses take their on-status list from the current
            // stageData: a per-name lookup in valArrays for most status kinds, or the shared
            // dvArray or gfArray arrays. Otherwise the statuses defined on the parameter are used.
            // If the lookup finds nothing, the variable stays null.
            if (devPrmInfo.hasDynamicStatuses && stageData != null)
            {
                switch (devPrmInfo.onStatusesDefined)
                {
                    case StatusesDefinedType.Values:
                    case StatusesDefinedType.AllParameters:
                    case StatusesDefinedType.Events:
                    case StatusesDefinedType.OperatingMode:
                    case StatusesDefinedType.OperatingZone:
                    case StatusesDefinedType.ProductionZone:
                    case StatusesDefinedType.VibrationZone:
                    case StatusesDefinedType.CrashLog:
                        if (stageData.valArrays != null)
                            stageData.valArrays.TryGetValue(devPrmInfo.name, out devSwitchPrmStatusInfo);
                        break;
                    case StatusesDefinedType.Usage:
                        devSwitchPrmStatusInfo = stageData.dvArray;
                        break;
                    case StatusesDefinedType.GroundFixation:
                        devSwitchPrmStatusInfo = stageData.gfArray;
                        break;
                }
            }
            else
                devSwitchPrmStatusInfo = devPrmInfo.onStatusesInfo;
            // Both the on-status and the off-status images are measured, so maxSegmentSize ends up
            // as the largest size across all columns added so far.
            devSwitchPrmStatusInfo.updateImageSize(ref maxSegmentSize);
            devPrmInfo.offStatusInfo.updateImageSize(ref maxSegmentSize);
        }

        private void OnRowCellCustomDraw(object e, RowCellCustomDrawEventArgs a)
        {
            // Cell painting is delegated to drawCernel together with the current aga2Session.
            drawCernel(e, a, aga2Session);
        }

        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            UserLookAndFeel lookAndFeel = (UserLookAndFeel)sender;
            // Status palettes are blended with skin colors, so they are rebuilt after the skin is
            // applied.
            ApplyLookAndFeel(lookAndFeel, Shell);

            UpdateStatusColors(bandedGridView);
        }

        /// <summary>
        /// Rebuilds the status color arrays from stageData and the grid's current skin. Each
        /// palette has one entry per status, in the same order as onStatusesInfo or offStatusInfo,
        /// so a status at position i finds its colors at index i.
        /// </summary>
        private void UpdateStatusColors(BandedGridView e)
        {
            var gc = e.GridControl;
            if (gc == null)
                return;

            var p = gc.LookAndFeel;
            var skin = CommonSkins.GetSkin(p);
            var skinFocused = skin.Colors[CommonColors.HighlightText];
            var skinUncommitedFgCl = GridSkins.GetSkin(p)[GridSkins.SkinGridRow].Color.ForeColor;

            Color skinActualFgCl;
            // The text color for unselected rows is the skin's WindowText color, unless the skin's
            // grid row fore color is exactly White, in which case White is kept.
            bool skinActualFgDef = (skinActualFgCl = skinUncommitedFgCl) != System.Drawing.Color.White;
            if (skinActualFgDef)
                skinActualFgCl = skin.Colors[CommonColors.WindowText];

            if (stageData != null && stageData.onStatusesInfo != null)
            {
                onStatusColors = new System.Drawing.Color[stageData.onStatusesInfo.Length];
                colorPalette3 = new System.Drawing.Color[stageData.onStatusesInfo.Length];
                colorPalette5 = new System.Drawing.Color[stageData.onStatusesInfo.Length];
                for (int i = 0; i < stageData.onStatusesInfo.Length; i++)
                {
                    var c = System.Drawing.Color.FromArgb(stageData.onStatusesInfo[i].color);
                    onStatusColors[i] = c;
                    // Palette 3 (selected rows) blends the status color with the skin's
                    // highlight-text color, and palette 5 (other rows) blends it with the text
                    // color chosen above, both with a factor of 40.
                    colorPalette3[i] = skinFocused.mixedColor(c, 40);
                    colorPalette5[i] = skinActualFgCl.mixedColor(c, 40);
                }
            }
            else
            {
                onStatusColors = null;
                colorPalette3 = null;
                colorPalette5 = null;
            }

            // Off-state palettes are built only when hideOffState is set. OnGroupRowCustomDraw
            // checks the same flag before it reads palettes 4 and 6.
            if (hideOffState && stageData != null && stageData.offStatusInfo != null)
            {
                offStatusColors = new System.Drawing.Color[stageData.offStatusInfo.Length];
                colorPalette4 = new System.Drawing.Color[stageData.offStatusInfo.Length];
                colorPalette6 = new System.Drawing.Color[stageData.offStatusInfo.Length];

                for (int i = 0; i < stageData.offStatusInfo.Length; i++)
                {
                    var c = System.Drawing.Color.FromArgb(stageData.offStatusInfo[i].color);
                    offStatusColors[i] = c;
                    colorPalette4[i] = skinFocused.mixedColor(c, 40);
                    colorPalette6[i] = skinActualFgCl.mixedColor(c, 40);
                }
            }
            else
            {
                offStatusColors = null;
                colorPalette4 = null;
                colorPalette6 = null;
            }
        }

        /// <summary>
        /// Writes a group row's text as the status description plus its child count, and colors it
        /// from the status palettes. The group value is a status index: a value above 0 is a
        /// 1-based index into onStatusesInfo, and 0 or less means the off state.
        /// </summary>
        private void OnGroupRowCustomDraw(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView gridView = ((GridView)sender);
            var groupRow = (GridGroupRowInfo)e.Info;

            // After one failure, every later group row shows the error text without trying again,
            // until groupRowFailed is cleared somewhere else.
            if (groupRowFailed)
            {
                groupRow.GroupText = str_Error;
                return;
            }

            try
            {
                var isFocused = gridView.IsRowSelected(e.RowHandle);
                var statusIndex = (int)groupRow.EditValue;
                string statusDescription = null;

                if (statusIndex > 0)
                {
                    // Example: statusIndex 2 uses onStatusesInfo[1] and palette entry 1. Indexes
                    // beyond the list keep the default color and show only the count.
                    if (stageData.onStatusesInfo != null && statusIndex <= stageData.onStatusesInfo.Length)
                    {
                        statusDescription = stageData.onStatusesInfo[statusIndex - 1].description;
                        e.Appearance.ForeColor = isFocused ? colorPalette3[statusIndex - 1] : colorPalette5[statusIndex - 1];
                    }
                }
                else
                {
                    if (hideOffState && stageData.offStatusInfo != null)
                    {
                        // The off state always uses the first off-status entry.
                        statusDescription = stageData.offStatusInfo[0].description;
                        e.Appearance.ForeColor = isFocused ? colorPalette4[0] : colorPalette6[0];
                    }
                }
                // With a description of "Idle" and 5 child rows the text is "Idle (5)"; without a
                // description it is "(5)".
                groupRow.GroupText = string.IsNullOrEmpty(statusDescription) ? string.Format("({0})", gridView.GetChildRowCount(groupRow.RowHandle))
                    : string.Format("{0} ({1})", statusDescription, gridView.GetChildRowCount(groupRow.RowHandle));

            }
            catch
            {
                // Any exception, for example a group value that is not an int, latches the failure
                // flag.
                groupRowFailed = true;
                groupRow.GroupText = str_Error;
            }
        }

        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            GridControl grid = (GridControl)sender;

            // The previous selection is cleared on every mouse press, so the popup items only act
            // on what the latest right-click hit.
            selectedBand = null;
            selectedColumn = null;

            switch (e.Button)
            {
                case System.Windows.Forms.MouseButtons.Right:
                    {
                        // Edit mode is unavailable while stages are grouped.
                        editModeItem.Enabled = !GroupStages;

                        // When column editing is off, any right-click shows the general context
                        // menu and no hit test is done.
                        if (!ColumnsToggleItem.Checked)
                        {
                            contextMenu.ShowPopup(grid.PointToScreen(e.Location));
                            return;
                        }

                        var gridView = grid.GetViewAt(e.Location) as AdvBandedGridView;
                        if (gridView != null)
                        {
                            var gridHitInfo = gridView.CalcHitInfo(e.Location);
                            if (gridHitInfo != null)
                            {
                                switch (gridHitInfo.HitTest)
                                {
                                    case BandedGridHitTest.Column:
                                        // Bands fixed on the left, and their columns, get no menu
                                        // at all when clicked.
                                        if (gridHitInfo.Column.OwnerBand.Fixed == FixedStyle.Left)
                                            break;
                                        // The same band popup serves columns and bands. Only its
                                        // captions, and whether selectedColumn or selectedBand is
                                        // set, tell the two cases apart.
                                        editItem.Caption = str_EditColumn;
                                        deleteItem2.Caption = str_DeleteColumn;
                                        selectedColumn = gridHitInfo.Column;
                                        bandPopupMenu.ShowPopup(grid.PointToScreen(e.Location));
                                        break;
                                    case BandedGridHitTest.Band:
                                        if (gridHitInfo.Band.Fixed == FixedStyle.Left)
                                            break;
                                        editItem.Caption = str_EditBand;
                                        deleteItem2.Caption = str_DeleteBand;
                                        selectedBand = gridHitInfo.Band;
                                        bandPopupMenu.ShowPopup(grid.PointToScreen(e.Location));
                                        break;
                                    default:
                                        contextMenu.ShowPopup(grid.PointToScreen(e.Location));
                                        break;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        private void OnRefreshItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Rebuilds the columns from the current parameter groups.
            RefreshColumns(deviceParameterGroups, true, PositionType.None, true);
        }

        private void OnFocusedRowItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Rebinds the grid and passes OnFocusedRowChanged so the focus handling can be
            // restored around the rebind.
            RebindGridPreservingFocus(bandedGridView, new FocusedRowChangedEventHandler(OnFocusedRowChanged));
        }

        private void OnPrimaryBandItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The visibility of the two fixed bands and of the footer follows the checked state of
            // their menu items.
            mainBand.Visible = primaryBandItem.Checked;
        }

        private void OnSecondaryBandItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            secondaryBand.Visible = secondaryBandItem.Checked;
        }

        private void OnShowFooterItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bandedGridView.OptionsView.ShowFooter = showFooterItem.Checked;
        }
    }
}
