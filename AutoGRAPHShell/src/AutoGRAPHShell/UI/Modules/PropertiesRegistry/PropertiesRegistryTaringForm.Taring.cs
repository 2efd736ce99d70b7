/*
 * Drives the taring chart and its table of tare points. RefreshChartData loads
 * calibrator.DataItems for the selected device input and interval into the chart. Table rows in
 * chartBindingList come either from automatic taring, with parameters taken from the two track
 * bars, or from a user-picked time snapped to the nearest data item. RunTaring and
 * FindNearestGraphItem read calibrator.DataItems, so data must be loaded first. The
 * hasCustomChanges flag and output values in chartBindingList decide whether a rebuild must be
 * confirmed before the table is overwritten.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPrinting;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls;
using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        #region UI

        private void OnGridKeyDown2(object sender, KeyEventArgs e)
        {
            var keyCode = e.KeyCode;
            if (keyCode != Keys.Delete)
                return;

            var selectedRowHandles = GetSelectedRowHandles();
            // Rows are removed from the highest handle down so each removal leaves the smaller
            // handles still pointing at their rows; for handles 1 and 3, row 3 goes first, then
            // row 1.
            foreach (var i in selectedRowHandles.OrderByDescending(handle => handle))
                chartBindingList.RemoveAt(i);
            // Re-selects the row that now has focus, so the selection matches focus after the
            // deletion.
            gridView.SelectRow(gridView.FocusedRowHandle);

            OnRefreshTimerTick();
        }

        private void OnChartPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Acts only while an X interval is selected and no modifier is held: Enter turns the
            // selection into the query interval and Escape discards it. Setting IsInputKey makes
            // the chart receive the key as ordinary input.
            if (chartControl.IntervalSelected == false)
                return;
            if (e.Modifiers != Keys.None)
                return;

            var keyData = e.KeyData;
            if (keyData == Keys.Return)
            {
                ApplySelectionToInterval();
                e.IsInputKey = true;
            }
            else if (keyData == Keys.Escape)
            {
                chartControl.ClearXSelection();
                e.IsInputKey = true;
            }
        }

        private void OnCustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            // Only the last element of the first crosshair group gets the extra footer line, which
            // picks a hint by whether a selection exists and whether the chart has focus.
            var elementGroups = e.CrosshairElementGroups.FirstOrDefault();
            var crElement = elementGroups?.CrosshairElements.LastOrDefault();
            if (crElement is null)
                return;

            var hintText = crElement.LabelElement;

            hintText.FooterText +=
                $"{Environment.NewLine}{(hasSelection ? (chartControl.Focused ? str_CombinationsInsideSelectionFocused : str_CombinationsInsideSelection) : str_CombinationsOutsideSelection)}";
        }

        private void ResetAxesVisualRange()
        {
            // Copying the whole range onto the visual range on both axes undoes any zoom or
            // scroll, so newly loaded data is shown in full.
            ChartDiagram.AxisX.VisualRange.MinValue = ChartDiagram.AxisX.WholeRange.MinValue;
            ChartDiagram.AxisX.VisualRange.MaxValue = ChartDiagram.AxisX.WholeRange.MaxValue;
            ChartDiagram.AxisY.VisualRange.MinValue = ChartDiagram.AxisY.WholeRange.MinValue;
            ChartDiagram.AxisY.VisualRange.MaxValue = ChartDiagram.AxisY.WholeRange.MaxValue;
        }

        private void ApplySelectionToInterval()
        {
            // The X axis carries DateTime arguments, so the selection bounds are cast directly and
            // become the new interval bounds.
            var dateTimeFrom = (DateTime)chartControl.SelectionStart;
            var dateTimeTo = (DateTime)chartControl.SelectionEnd;

            intervalSelector.DateTimeFrom = dateTimeFrom;
            intervalSelector.DateTimeTo = dateTimeTo;

            chartControl.ClearXSelection();
        }

        private void TareAtTime(DateTime value)
        {
            var closestPoint = FindNearestGraphItem(value);
            AddTareItem(closestPoint.Value);
        }

        private void AddTareItem(TareGraphValue value)
        {
            // An existing row with the same ADC input is reused and only focused, so picking the
            // same point twice never adds a duplicate row.
            ChartTareTableItem tableItem = chartBindingList.FirstOrDefault(r => Equals(r.inputVal, value.AdcValue));
            if (tableItem is null)
            {
                tableItem = new ChartTareTableItem(value);
                chartBindingList.Add(tableItem);
            }

            FocusTableItem(tableItem, nameColumn);
        }

        private TareGraphItem FindNearestGraphItem(DateTime value)
        {
            double minDifference;
            TareGraphItem closestPoint;

            // Requires at least one data item. The search keeps only strictly smaller differences,
            // so ties go to the earlier item; for items at 10:00:00 and 10:00:02 and a pick at
            // 10:00:01, both differ by 1000 ms and the first is returned.
            var timeSpan = calibrator.DataItems[0].DateTime - value;
            minDifference = Math.Abs(timeSpan.TotalMilliseconds);
            closestPoint = calibrator.DataItems[0];

            foreach (var item in calibrator.DataItems.Skip(1))
            {
                timeSpan = item.DateTime - value;
                var difference = Math.Abs(timeSpan.TotalMilliseconds);
                if (difference >= minDifference)
                    continue;

                minDifference = difference;
                closestPoint = item;
            }

            return closestPoint;
        }

        private void OnAutoTaringChanged()
        {
            if (!autoTaringCheck.Checked)
                return;
            TryStartTaring();
        }

        private void TryStartTaring()
        {
            // If the user declines the overwrite, the auto-taring box is unchecked so its state
            // matches the unchanged table.
            if (!ConfirmOverwrite())
            {
                //нажатие кнопки отменено
                autoTaringCheck.Checked = false;
                return;
            }

            RunTaring();
        }

        private bool ConfirmOverwrite()
        {
            // Asks only when some row already has an output value or the table was edited by hand.
            // The message names each condition that applies on its own line, followed by the
            // question.
            var hasOutput = chartBindingList.Any(r => r.outputVal != null);
            if (hasOutput || hasCustomChanges)
            {
                //перезапись таблицы
                var result = XtraMessageBox.Show(this,
                    $"{((hasCustomChanges) ? str_CustomChangesDetected + Environment.NewLine : string.Empty)}{((hasOutput) ? str_ColumnOutputIsNotEmpty + Environment.NewLine : string.Empty)}{str_TaringTableWillBeRefilledQuestion}",
                    str_TaringTableWillBeRefilled, MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                    return false;
            }

            return true;
        }

        private void RunTaring()
        {
            // isLoadingData stays raised while the table is rebuilt. At the end hasCustomChanges
            // is reset, so the generated table counts as unedited.
            isLoadingData = true;

            ChartDiagram.AxisX.ConstantLines.Clear();

            chartBindingList.Clear();

            // The division bar is read in tenths and the duration bar in seconds; values 25 and 30
            // give an average deviation of 2.5 and a 30 s interval.
            var averageDeviation = (double)divisionTrackBar.Value / 10;
            var interval = TimeSpan.FromSeconds((double)durationTrackBar.Value);

            // Without a calibrator or data, the table is left empty after the clear above.
            if (!(calibrator is null) && calibrator.DataItems.Any())
            {
                var tareSteps = calibrator.Taring(averageDeviation, interval);
                for (var i = 0; i < tareSteps.Length; i++)
                {
                    chartBindingList.Add(new ChartTareTableItem(tareSteps[i].Value));
                }
            }

            hasCustomChanges = false;
            isLoadingData = false;
        }
        
        private void RefreshChartData()
        {
            try
            {
                // The old data and chart binding are dropped first, so an early return or a
                // failure leaves an empty chart rather than stale points.
                calibrator?.Clear();
                chartControl.DataSource = null;

                ChartDiagram.AxisX.ConstantLines.Clear();

                if (calibrator is null || !SelectedDeviceInput.HasValue) return;

                var deviceInput = SelectedDeviceInput.Value;
                // The series name and Y-axis title switch between Hz and ADC wording depending on
                // IsDeviceInputInRange for the chosen input.
                AdcSeries.Name = IsDeviceInputInRange(deviceInput) ? str_SeriesDataHz : str_SeriesDataAdc;
                ChartDiagram.AxisY.Title.Text = IsDeviceInputInRange(deviceInput) ? str_AxisYHz : str_AxisYAdc;

                calibrator.UpdateDataItems(deviceInput, intervalSelector.DateTimeFromUtc,
                    intervalSelector.DateTimeToUtc);
                chartControl.DataSource = calibrator.DataItems;
                ResetAxesVisualRange();
                UpdateLabelVisibility();
            }
            catch (Exception e)
            {
                // Load failures are only logged, not rethrown; if autoGraphShell is null, nothing
                // is logged.
                autoGraphShell?.Logger.LogError($"Не удалось отрисовать график. {e.Message}", e);
            }
        }

        private void UpdateLabelVisibility()
        {
            // The chart and the caption are shown exclusively: the chart when HasTareData is true,
            // the caption otherwise.
            chartLayoutItem.Visibility = HasTareData ? LayoutVisibility.Always : LayoutVisibility.Never;
            captionItem.Visibility = HasTareData ? LayoutVisibility.Never : LayoutVisibility.Always;
        }

        private void SetSeriesVisibility(bool state)
        {
            // The Hz series, the voltage series and the voltage view's own Y axis are toggled
            // together; the axis needs DefaultBoolean, so the flag is mapped first.
            DefaultBoolean visibility = state ? DefaultBoolean.True : DefaultBoolean.False;
            HzSeries.Visible = state;
            ((LineSeriesView) VoltageSeries.View).AxisY.Visibility = visibility;
            VoltageSeries.Visible = state;
        }
        #endregion
    }
}
