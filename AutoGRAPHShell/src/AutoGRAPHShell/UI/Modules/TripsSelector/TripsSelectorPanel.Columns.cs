/*
 * Builds the columns and bands of a banded trips grid from parameter descriptions, and paints its
 * rows, cells and footer lines. BuildParamColumn is meant to be called once per parameter. The
 * caller carries state between those calls through ref arguments, so consecutive parameters of the
 * same name can share one band across two rows. Rows are tinted by the color from GetStatusColor;
 * when a row has none, each cell is tinted by its parameter's graph color if coloring is enabled.
 * LoadColorSettings mixes skin colors with configured colors into the pens and colors the painting
 * code reads.
 */
using System;
using System.Drawing;
using System.Linq;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;


namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        #region  --------------------  построение грида        -------------------------

        /// <summary>
        /// Adds one unbound column for a parameter. The column either goes into row 1 of the
        /// current band or gets a new band of its own. lastGraph and lastAddValueType describe the
        /// previous column, band is the band that column went into, and statusesMaxImageSize grows
        /// to fit every status image seen.
        /// </summary>
        private void BuildParamColumn(DevPrmInfo devPrmInfo, GridBandCollection bands, BandedGridColumnCollection columns, ref int iColumn, 
                            ref AddValueType lastAddValueType, ref string lastGraph,  ref GridBand band, 
                            ref System.Drawing.Size statusesMaxImageSize)
        {
            AGInterfaces.DevSwitchPrmStatusInfo[] devStatus = null;

            ValueRow currentRow = devPrmInfo.row;
            // A parameter with no row gets no column, and the ref state is left untouched.
            if (currentRow == ValueRow.None)
            {
                return;
            }

            // The field name joins the parameter name and its add-value type. This lets the same
            // parameter appear as DevPrm and as ParamAVG in two distinct columns.
            var column = columns.AddField(devPrmInfo.name + '_' + devPrmInfo.addValueType.ToString());
            column.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // arr_columnNameAdd is indexed by the integer value of AddValueType, so it needs an
            // entry for every member. When an alias is present, it is shown in square brackets.
            column.Caption = string.IsNullOrWhiteSpace(devPrmInfo.alias) ? 
                devPrmInfo.name + arr_columnNameAdd[(int)devPrmInfo.addValueType] :
                "[" + devPrmInfo.alias + "]" + arr_columnNameAdd[(int)devPrmInfo.addValueType];
            column.OptionsColumn.ShowCaption = true;
            switch (devPrmInfo.hAlignment)
            {
                case HAlignment.Default:
                    // Status values are centered. Strings, dates and any format wrapped in square
                    // brackets are left-aligned; everything else is right-aligned. For example,
                    // format "[x]" gives Near, while a number with format "0.00" gives Far.
                    column.AppearanceCell.TextOptions.HAlignment =
                        devPrmInfo.returnType == ReturnType.Status
                            ? DevExpress.Utils.HorzAlignment.Center
                            : (devPrmInfo.returnType == ReturnType.String ||
                               devPrmInfo.returnType == ReturnType.DateTime ||
                               (!string.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.First() == '[' && devPrmInfo.format.Last() == ']'))
                                ? DevExpress.Utils.HorzAlignment.Near
                                : DevExpress.Utils.HorzAlignment.Far;
                    break;
                case HAlignment.Center:
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    break;
                case HAlignment.Left:
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    break;
                case HAlignment.Right:
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    break;
            }

            // A custom summary hands footer values to the custom summary and footer drawing code
            // rather than to a built-in aggregate.
            if (devPrmInfo.addValueType != AddValueType.None ||
                devPrmInfo.totalValueType != TotalValueType.NotTotal)
            {
                column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            }

            column.Width = devPrmInfo.columnWidth;
            // SameRow is honored only when the previous column belonged to a different parameter
            // name. Otherwise the column is treated as an ordinary data row.
            ValueRow newRow = ValueRow.DataRow;

            if (devPrmInfo.row == ValueRow.SameRow)
            {
                if (lastGraph != devPrmInfo.name)
                {
                    newRow = devPrmInfo.row;
                }
            }

            // DevPrm starts a chain. DevPrmGroup continues the chain only directly after a DevPrm
            // of the same name, and ParamAVG only directly after such a DevPrmGroup; any other
            // type resets it. Example: speed/DevPrm, then speed/DevPrmGroup puts the group column
            // under speed's column in the same band.
            switch (devPrmInfo.addValueType)
            {
                case AddValueType.DevPrm:
                    lastAddValueType = devPrmInfo.addValueType;
                    break;
                case AddValueType.DevPrmGroup:
                    lastAddValueType = ((lastAddValueType == AddValueType.DevPrm) && (lastGraph == devPrmInfo.name))
                        ? devPrmInfo.addValueType
                        : AddValueType.None;
                    break;
                case AddValueType.ParamAVG:
                    lastAddValueType = (lastAddValueType == AddValueType.DevPrmGroup) && (lastGraph == devPrmInfo.name)
                        ? devPrmInfo.addValueType
                        : AddValueType.None;
                    newRow = devPrmInfo.row;
                    break;
                default:
                    lastAddValueType = AddValueType.None;
                    newRow = devPrmInfo.row;
                    break;
            }

            // When this flag is true, the column joins the existing band; otherwise a new band is
            // created further down.
            bool foundSameRowBandStatus = false;
            switch (lastAddValueType)
            {
                // The group column takes the second row of the current band, and the band caption
                // switches to the parameter caption.
                case AddValueType.DevPrmGroup:
                    band.Caption = devPrmInfo.caption;
                    column.RowIndex = 1;
                    iColumn = 2;
                    foundSameRowBandStatus = true;
                    break;

                // A ParamAVG still gets a new band, but its column spans both rows.
                case AddValueType.ParamAVG:
                    column.RowCount = 2;
                    break;
            }

            if (!foundSameRowBandStatus)
            {
                switch (newRow)
                {
                    case ValueRow.TwoRows:
                        column.RowCount = 2;
                        break;
                    // The column joins the current band only when that band's last column sits
                    // alone in the first row. Every band built here holds at least one column,
                    // because each call adds its column to band.
                    case ValueRow.SameRow:
                        if (band != null)
                        {
                            var lastColumnInBand = band.Columns[band.Columns.Count - 1];
                            if (lastColumnInBand.RowIndex == 0 && lastColumnInBand.RowCount == 1)
                            {
                                var lastDevPrmInBand = ((lastColumnInBand.Tag is TagObject) ? ((TagObject)lastColumnInBand.Tag).devPrmInfo : null);
                                // Combined caption: previous caption plus suffix, then
                                // combinedCaption, then this caption plus suffix, separated by
                                // slashes.
                                band.Caption = String.Format("{0}/{1}/{2}", lastDevPrmInBand.caption + arr_columnNameAdd[(int)lastDevPrmInBand.addValueType],
                                    combinedCaption,
                                    devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType]);
                                column.RowIndex = 1;
                                // A band that already has a tooltip gets this tooltip appended.
                                // Otherwise the band takes this tooltip and image index 0 marks
                                // that it has a hint.
                                if (devPrmInfo.toolTip != null)
                                {
                                    if (!string.IsNullOrEmpty(band.ToolTip))
                                        band.ToolTip += String.Format("{0}/{1}/{2}", "/", Environment.NewLine, devPrmInfo.toolTip);
                                    else
                                    {
                                        band.ToolTip = devPrmInfo.toolTip;
                                        band.ImageIndex = 0;
                                    }
                                }
                                iColumn = 2;
                                foundSameRowBandStatus = true;
                            }
                        }
                        break;
                }
            }

            if (!foundSameRowBandStatus)
            {
                // The new band becomes the current band that the next call may join.
                band = bands.AddBand(devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType]);

                band.ImageAlignment = StringAlignment.Far;
                if (devPrmInfo.toolTip != null)
                {
                    band.ToolTip = devPrmInfo.toolTip;

                    band.ImageIndex = 0;
                }
            }
            // Remembered so the next call can tell whether it continues the same parameter.
            lastGraph = devPrmInfo.name;

            column.Visible = true;
            // The TagObject is read back by PaintCellBackground and by the SameRow caption logic
            // above.
            column.Tag = new TagObject(devPrmInfo, null);
            band.Columns.Add(column);

            // Dynamic statuses come from StatusesByGroup by parameter name, or from the shared
            // FixedStatuses and AlternateStatuses lists. Any other kind leaves devStatus null.
            // Static statuses come from onStatusesInfo.
            if (devPrmInfo.hasDynamicStatuses)
            {
                switch (devPrmInfo.onStatusesDefined)
                {
                    case StatusesDefinedType.IconsList:
                    case StatusesDefinedType.SwitchInfo:
                    case StatusesDefinedType.DetectorNormStateInfo:
                    case StatusesDefinedType.ValueRangesMarking2Levels:
                    case StatusesDefinedType.ValueRangesMarking3Levels:
                    case StatusesDefinedType.ValueRangesMarkingHysteresis:
                    case StatusesDefinedType.ValueRangesMarking2LevelsPlus:
                    case StatusesDefinedType.ValueRangesMarking3LevelsPlus:
                        if (StatusesByGroup != null)
                        {
                            StatusesByGroup.TryGetValue(devPrmInfo.name, out devStatus);
                        }
                        break;
                    case StatusesDefinedType.DeviceAlarmsAndWarnings:
                        devStatus = FixedStatuses;
                        break;
                    case StatusesDefinedType.DeviceWarning:
                        devStatus = AlternateStatuses;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                devStatus = devPrmInfo.onStatusesInfo;
            }
            // Both the on statuses and the off status widen the maximum image size.
            DevSwitchPrmStatusInfoExtender.updateImageSize(devStatus, ref statusesMaxImageSize);
            DevSwitchPrmStatusInfoExtender.updateImageSize(devPrmInfo.offStatusInfo, ref statusesMaxImageSize);
        }

        /// <summary>
        /// A status color of 0 means no tint, so the row keeps its normal appearance. Otherwise the
        /// color gets alpha 80 of 255.
        /// </summary>
        private void ApplyRowStyle(object sender, RowStyleEventArgs e)
        {
            int colorIcon = GetStatusColor(e.RowHandle);
            if (colorIcon == 0)
            {
                return;
            }

            Color customColor = Color.FromArgb(80, Color.FromArgb(colorIcon));

            // A focused row mixes the tint with the selection or hidden-selection background
            // (weight 68), so focus stays visible over the tint.
            if ((e.State & GridRowCellState.Focused) != 0)
            {
                if ((e.State & GridRowCellState.GridFocused) != 0)
                {
                    customColor = this.bandedGridView.PaintAppearance.SelectedRow.BackColor.mixedColor(customColor, 68);
                }
                else
                {
                    customColor = this.bandedGridView.PaintAppearance.HideSelectionRow.BackColor.mixedColor(customColor, 68);
                }
            }

            e.Appearance.BackColor = customColor;
            // HighPriority lets this color override other appearance settings.
            e.HighPriority = true;
        }

        /// <summary>
        /// The background is painted first. Cell values implementing ICellCustomDrawHandler then
        /// draw themselves, and all others use the default drawing. Handled is always set, which
        /// stops the grid from drawing the cell a second time.
        /// </summary>
        private void HandleRowCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
        {
            PaintCellBackground(e);

            ICellCustomDrawHandler handler = e.CellValue as ICellCustomDrawHandler;
            if (handler != null)
            {
                handler.RowCustomDraw(e);
            }
            else
            {
                e.DefaultDraw();
            }

            e.Handled = true;
        }

        /// <summary>
        /// Draws a line under each visible row using footerLinePen, so LoadColorSettings must run
        /// before painting. When the footer has bounds, rows reaching into it are skipped so lines
        /// don't cross the footer.
        /// </summary>
        private void DrawFooterLines(object sender, PaintExEventArgs e)
        {
            GridViewInfo viewInfo = this.bandedGridView.GetViewInfo() as GridViewInfo;
            if (viewInfo == null)
            {
                return;
            }
            foreach (GridRowInfo rowInfo in viewInfo.RowsInfo)
            {
                bool isEmpty = viewInfo.FooterInfo.Bounds.IsEmpty;
                if (!isEmpty && rowInfo.Bounds.Bottom >= viewInfo.FooterInfo.Bounds.Y)
                {
                    continue;
                }
                e.Cache.DrawLine(footerLinePen, DevExpress.XtraCharts.Native.RectangleExtensions.LeftBottom(rowInfo.Bounds), 
                    DevExpress.XtraCharts.Native.RectangleExtensions.RightBottom(rowInfo.Bounds));
            }
        }

        /// <summary>
        /// Rows already tinted by a status color are left alone, so the tint isn't applied twice.
        /// </summary>
        private void PaintCellBackground(RowCellCustomDrawEventArgs e)
        {
            if (GetStatusColor(e.RowHandle) != 0)
            {
                return;
            }

            TagObject tagObject = e.Column.Tag as TagObject;
            DevPrmInfo devPrmInfo = tagObject == null ? null : tagObject.devPrmInfo;

            int colorIcon = (coloringEnabled && devPrmInfo != null) ? devPrmInfo.graphColor : 0;
            if (colorIcon != 0)
            {
                // Padding -1 enlarges the cell bounds by one pixel on each side, so the fill also
                // covers the grid lines.
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(80, Color.FromArgb(colorIcon))),
                    RectangleExtensions.ApplyPadding(e.Bounds, new System.Windows.Forms.Padding(-1)));
            }
        }

        /// <summary>
        /// Footer cells are drawn by DrawFooterCell using SharedArray and ParamFlags.
        /// </summary>
        private void OnFooterCellCustomDraw(object sender, FooterCellCustomDrawEventArgs e)
        {
            DrawFooterCell(e, SharedArray, ParamFlags);
        }
        #endregion

        #region --------------------  загрузка раскладки         -------------------------

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            RefreshAction.Invoke((AGInterfaces.IAutoGRAPHShell)Shell, false, false, false);
        }

        /// <summary>
        /// Reads the first module settings entry; its colors array must have at least three
        /// entries. Each configured color is mixed with weight 40 into a skin color.
        /// </summary>
        private void LoadColorSettings(UserLookAndFeel lookAndFeel, AGInterfaces.IAutoGRAPHShell shell)
        {
            ModComSettings settings = (ModComSettings)shell.GetMySettings(
                SettingsType.Modules, ElementType.Tree, Guid.Empty, InheritType.SelfOnly)[0];
            this.FilterText = settings.tripColorPrmName;
            this.AddValueMode = settings.tripColorPrmType;
            this.coloringEnabled = settings.coloringColumns;
            Color colorMixedTripHighOrigin = Color.FromArgb(settings.colors[0]);
            Color colorMixedTripLow = Color.FromArgb(settings.colors[1]);
            Color colorMixedTripHigh = Color.FromArgb(settings.colors[2]);

            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            Color edge_SelectionText = skin.Colors[CommonColors.HighlightText];
            this.highlightColor = edge_SelectionText.mixedColor(colorMixedTripHighOrigin, 40);
            this.secondaryColor = edge_SelectionText.mixedColor(colorMixedTripLow, 40);
            this.highlightPen = new Pen(Color.FromArgb(96, edge_SelectionText.mixedColor(colorMixedTripHigh, 40)));

            Skin gridSkin = GridSkins.GetSkin(lookAndFeel);
            Color edge_Text = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
            // The row text color from the grid skin is used only when it is white; otherwise the
            // common window text color is used.
            if (edge_Text != Color.White)
            {
                edge_Text = skin.Colors[CommonColors.WindowText];
            }
            this.gridTextColor = edge_Text.mixedColor(colorMixedTripHighOrigin, 40);
            this.gridAltColor = edge_Text.mixedColor(colorMixedTripLow, 40);
            // Frame and highlight pens use alpha 96 of 255.
            this.gridFramePen = new Pen(Color.FromArgb(96, edge_Text.mixedColor(colorMixedTripHigh, 40)));
            Color edge_GridLine = gridSkin[GridSkins.SkinGridLine].Color.BackColor;
            combinedCaption = "\uDB8C\uDE63";
            this.footerLinePen = new Pen(edge_GridLine);
        }

        /// <summary>
        /// Recomputes the highlight and text colors of SharerTag columns for the current skin,
        /// mixing each sharer's color with weight 40. Nothing is done while the view has no grid
        /// control.
        /// </summary>
        private void UpdateColumnColors(BandedGridView view)
        {
            if (view.GridControl == null)
            {
                return;
            }

            UserLookAndFeel lookAndFeel = view.GridControl.LookAndFeel;
            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            Color edge_SelectionText = skin.Colors[CommonColors.HighlightText];
            Color edge_Text = GridSkins.GetSkin(lookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
            if (edge_Text != Color.White)
            {
                edge_Text = skin.Colors[CommonColors.WindowText];
            }

            foreach (BandedGridColumn column in view.Columns)
            {
                if (column.Tag is SharerTag)
                {
                    SharerTag sharerTag = (SharerTag)column.Tag;
                    Color sharerColor = Color.FromArgb(sharerTag.Source.color);
                    sharerTag.HighlightArgb = edge_SelectionText.mixedColor(sharerColor, 40).ToArgb();
                    sharerTag.TextArgb = edge_Text.mixedColor(sharerColor, 40).ToArgb();
                }
            }
        }

        /// <summary>
        /// Clears hasFailed and then recomputes the group summaries, so the custom summary code
        /// runs again from a clean state.
        /// </summary>
        private void OnResetSummaryClick(object sender, ItemClickEventArgs e)
        {
            this.hasFailed = false;

            this.bandedGridView.UpdateGroupSummary();
        }
        #endregion
    }
}
