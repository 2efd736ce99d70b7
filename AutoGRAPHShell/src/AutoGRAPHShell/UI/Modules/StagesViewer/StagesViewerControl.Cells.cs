using System;
using System.Drawing;
using System.Linq;

using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;

using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.TripsSelector;

using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    // Written: the control's cells, totals, colors and hand-over, which neither copy holds, from their callers.
    public partial class StagesViewerControl
    {
        private ParamTabStages stageTab;

        /// <summary>
        /// The panel hands the control its tab: the shell, the tab (null keeps the one handed before) and where the stage
        /// list stands after the reload. The tab's stage parameters of the current device fill the parameters tree (its
        /// kept parameter focused again picks the stages shown) and the grid is laid out again.
        /// </summary>
        internal void SetViewerParams(AGInterfaces.IAutoGRAPHShell shell, ParamTabStages tab, PositionType position, bool horizontalView, bool forceUpdate)
        {
            Shell = (AGInterfaces.UI.IAutoGRAPHShell)shell;
            if (tab != null)
                stageTab = tab;
            DevPrmsGroupInfo[] groups = ((IViewerProvider)Shell.Viewer).GetDevPrmsGroupInfoArray(DevPrmsType.Stages, ImagesSize.Small);
            LoadStageTree(stageTab, groups);
            RefreshColumns(groups, true, position, forceUpdate);
        }

        /// <summary>The designer's three stage columns are unbound (StatusStage has no fields of their names): their text is the painter's.</summary>
        private void InitColumns()
        {
            firstColumn.UnboundType = UnboundColumnType.String;
            descriptionColumn.UnboundType = UnboundColumnType.String;
            parameterColumn.UnboundType = UnboundColumnType.Integer;
        }

        /// <summary>
        /// The text of a cell as the grid, copy and export show it: the stage's number, its status's description, nothing
        /// for the status picture column, and a parameter column's stage value in the parameter's format.
        /// </summary>
        private string OnCustomDrawCellText(GridView view, RowCellCustomDrawEventArgs e, IDisposable session)
        {
            if (!(view.GetRow(e.RowHandle) is StatusStage stage))
                return string.Empty;
            if (e.Column == firstColumn)
                return stage.index.ToString();
            if (e.Column == descriptionColumn)
                return StatusDescription(stage.Status) ?? string.Empty;
            if (e.Column == parameterColumn)
                return string.Empty;
            DevPrmInfo prmInfo = (e.Column?.Tag as TagObject)?.devPrmInfo;
            object value = GetCustomCellValue(view, e, session);
            return prmInfo == null || value == null ? string.Empty : formatters.ToCustomString(value, prmInfo.format);
        }

        private string StatusDescription(int status)
        {
            if (status > 0)
                return stageData?.onStatusesInfo != null && status <= stageData.onStatusesInfo.Length ? stageData.onStatusesInfo[status - 1].description : null;
            return hideOffState && stageData?.offStatusInfo != null ? stageData.offStatusInfo[0].description : null;
        }

        /// <summary>A cell shows its text; the description of a stage is in its status's color (mixed as the group rows are).</summary>
        private void drawCernel(object sender, RowCellCustomDrawEventArgs e, IDisposable session)
        {
            var view = (GridView)sender;
            e.DisplayText = OnCustomDrawCellText(view, e, session);
            if (e.Column != descriptionColumn || !(view.GetRow(e.RowHandle) is StatusStage stage))
                return;
            bool selected = view.IsRowSelected(e.RowHandle);
            if (stage.Status > 0 && colorPalette3 != null && stage.Status <= colorPalette3.Length)
                e.Appearance.ForeColor = selected ? colorPalette3[stage.Status - 1] : colorPalette5[stage.Status - 1];
            else if (stage.Status <= 0 && colorPalette4 != null && colorPalette4.Length > 0)
                e.Appearance.ForeColor = selected ? colorPalette4[0] : colorPalette6[0];
        }

        /// <summary>
        /// The grid's colors of the look and feel mixed with the module's (its ascending and line colors): the focused and
        /// selected rows' and the lines'.
        /// </summary>
        private void ApplyLookAndFeel(UserLookAndFeel lookAndFeel, AGInterfaces.IAutoGRAPHShell host)
        {
            IAutoGRAPHSettings[] settings = host.GetMySettings(SettingsType.User, ElementType.Module, Guid.Empty, InheritType.Inherit);
            int[] colors = settings != null && settings.Length > 0 && settings[0] is ModComSettings modComSettings ? modComSettings.colors : new int[4];
            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            Color highlightText = skin.Colors[CommonColors.HighlightText];
            Color rowText = GridSkins.GetSkin(lookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
            if (rowText != Color.White)
                rowText = skin.Colors[CommonColors.WindowText];
            highlightColor = highlightText.mixedColor(Color.FromArgb(colors[(int)ModComSettings.ColorType.Ascending]), 40);
            selectionColor = rowText.mixedColor(Color.FromArgb(colors[(int)ModComSettings.ColorType.Ascending]), 40);
            lineColor = highlightText.mixedColor(Color.FromArgb(colors[(int)ModComSettings.ColorType.Line1]), 40);
            gridColor = rowText.mixedColor(Color.FromArgb(colors[(int)ModComSettings.ColorType.Line2]), 40);
            linePen = new Pen(lineColor);
            gridPen = new Pen(gridColor);
            markerPen = new Pen(rowText.mixedColor(Color.FromArgb(colors[(int)ModComSettings.ColorType.Line3]), 40));
            borderPen = new Pen(GridSkins.GetSkin(lookAndFeel)[GridSkins.SkinGridLine].Color.BackColor);
        }

        /// <summary>The settings' look and feel becomes the grid's: its colors and the statuses' colors.</summary>
        private void FixActiveLookAndFeel(UserLookAndFeel lookAndFeel, AGInterfaces.IAutoGRAPHShell host)
        {
            ApplyLookAndFeel(lookAndFeel, host);
            UpdateStatusColors(bandedGridView);
        }

        /// <summary>A parameter column's total over the shown stages, of the parameter's kind of total.</summary>
        private void OnCustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            if (e.SummaryProcess != CustomSummaryProcess.Finalize || !(e.Item is GridSummaryItem item) || !(gridControl.DataSource is StatusStage[] stages))
                return;
            DevPrmInfo prmInfo = (bandedGridView.Columns.FirstOrDefault(c => c.FieldName == item.FieldName)?.Tag as TagObject)?.devPrmInfo;
            if (prmInfo == null || stageData?.stage == null || prmInfo.creationIndex < 0 || prmInfo.creationIndex >= stageData.stage.Length || stageData.stage[prmInfo.creationIndex] == null)
                return;
            Array values = stageData.stage[prmInfo.creationIndex];
            double[] numbers = stages.Where(s => s.absIndex >= 0 && s.absIndex < values.Length)
                .Select(s => ArrayOperations.convertValueToDouble(ArrayOperations.get[(int)prmInfo.returnType](values, s.absIndex))).ToArray();
            if (numbers.Length == 0)
                return;
            switch (prmInfo.totalValueType)
            {
                case TotalValueType.Minv: e.TotalValue = numbers.Min(); break;
                case TotalValueType.Maxv: e.TotalValue = numbers.Max(); break;
                case TotalValueType.Average: e.TotalValue = numbers.Average(); break;
                default: e.TotalValue = numbers.Sum(); break;
            }
        }

        /// <summary>The "apply" item lays the grid out again over the stages now handed.</summary>
        private void OnApplyItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshColumns(deviceParameterGroups, true, PositionType.Current, false);
        }
    }
}
