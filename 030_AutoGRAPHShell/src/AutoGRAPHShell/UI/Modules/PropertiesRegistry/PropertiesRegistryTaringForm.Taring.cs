/*
 * Drives the taring workflow of this form: keyboard and crosshair handling on the chart, editing
 * of a tare table kept in bindingList and shown in the grid, and refilling that table from the
 * calibrator. RefreshChart2 clears the calibrator, reloads its data for the selected input and
 * date range, and binds that data to the chart. Pressing Return on a selected chart interval
 * copies it into the date selector. Checking autoCheck asks for confirmation when needed, then
 * StartTaring rebuilds the table from calibrator.Taring. The calibrator, the diagram and the flags
 * hasCustomChanges and isDirty are shared across these methods.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        /// <summary>
        /// Acts only when an X interval is selected and no modifier key is held. Return copies the
        /// interval into the date selector and Escape discards it. Setting IsInputKey makes the
        /// chart receive the key as ordinary input.
        /// </summary>
        private void HandleChartPreviewKeyDown(object sender, PreviewKeyDownEventArgs args)
        {
            var intervalSelected = chartControl.IntervalSelected;

            if (!intervalSelected)
            {
                return;
            }

            if (args.Modifiers != Keys.None)
            {
                return;
            }

            if (args.KeyCode == Keys.Return)
            {
                UpdateSelectionRange();
                args.IsInputKey = true;

                return;
            }

            if (args.KeyCode == Keys.Escape)
            {
                chartControl.ClearXSelection();
                args.IsInputKey = true;
            }
        }

        private void HandleDeleteKeyDown(object sender, KeyEventArgs args)
        {
            switch (args.KeyCode)
            {
                case Keys.Delete:

                    // Each selected row handle is used as a bindingList index. Removing the
                    // highest first keeps the lower indices valid: with handles 2 and 5, removing
                    // 5 leaves 2 unchanged, whereas removing 2 first would shift the row at 5 to
                    // 4.
                    foreach (var rowHandle in GetSelectedRowHandles().OrderByDescending(handle => handle))
                    {
                        bindingList.RemoveAt(rowHandle);
                    }

                    // After deletion the focused row is reselected, and the selection-timer
                    // handler runs at once instead of waiting for the timer.
                    gridView.SelectRow(gridView.FocusedRowHandle);
                    OnSelectionTimerTick();
                    break;
            }
        }

        private void OnCustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs args)
        {
            // Only the last element of the first group gets the extra footer line. If there is no
            // group or element, the label is left as it is.
            var group = args.CrosshairElementGroups.FirstOrDefault();

            var element = group == null ? null : group.CrosshairElements.LastOrDefault();

            if (element == null)
            {
                return;
            }

            var label = element.LabelElement;
            // The appended line picks one of three texts from isInsideSelection and whether the
            // chart has focus.
            label.FooterText = label.FooterText + Environment.NewLine + (isInsideSelection == true ? (chartControl.Focused == true ? str_CombinationsInsideSelectionFocused : str_CombinationsInsideSelection) : str_CombinationsOutsideSelection);
        }

        private void UpdateZoomState()
        {
            var controlPressed = IsKeyPressed(Keys.Control);

            // The two flags are always opposite, so exactly one axis zooms: X normally, Y while
            // Control is held.
            Diagram.EnableAxisXZooming = !controlPressed;
            Diagram.EnableAxisYZooming = controlPressed;
        }

        private void ResetAxisRanges()
        {
            // Each axis's visible range is set to its whole range, so freshly bound data is shown
            // in full.
            Diagram.AxisX.VisualRange.MinValue = Diagram.AxisX.WholeRange.MinValue;
            Diagram.AxisX.VisualRange.MaxValue = Diagram.AxisX.WholeRange.MaxValue;
            Diagram.AxisY.VisualRange.MinValue = Diagram.AxisY.WholeRange.MinValue;
            Diagram.AxisY.VisualRange.MaxValue = Diagram.AxisY.WholeRange.MaxValue;
        }

        private void UpdateSelectionRange()
        {
            // The casts require the chart's X selection bounds to be DateTime values.
            var selectionStart = (DateTime)chartControl.SelectionStart;

            dateTimeSelector.DateTimeFrom = selectionStart;

            var selectionEnd = (DateTime)chartControl.SelectionEnd;

            dateTimeSelector.DateTimeTo = selectionEnd;

            chartControl.ClearXSelection();
        }

        private void AddTareAt(DateTime time)
        {
            var graphItem = FindGraphItem(time);
            AddTareItem(graphItem.Value);
        }

        private void AddTareItem(TareGraphValue graphValue)
        {
            // A row whose Value already equals the graph value is reused and focused instead of
            // being added again.
            var item = bindingList.FirstOrDefault(tareItem => tareItem.Value == graphValue.Value);

            if (item == null)
            {
                item = new ChartTareTableItem(graphValue);
                bindingList.Add(item);
            }

            FocusTareRow(item, outputColumn);
        }

        /// <summary>
        /// Gives the grid focus, leaves only the item's row selected, scrolls it into view and
        /// opens the editor in the given column, ready for typing.
        /// </summary>
        private void FocusTareRow(ChartTareTableItem item, GridColumn column)
        {
            dataGrid.Focus();
            gridView.ClearSelection();
            gridView.FocusedRowHandle = gridView.GetRowHandle(bindingList.IndexOf(item));
            gridView.SelectRow(gridView.FocusedRowHandle);
            gridView.MakeRowVisible(gridView.FocusedRowHandle);
            gridView.FocusedColumn = column;
            gridView.ShowEditor();
        }

        private void OnTaringToggled()
        {
            // Only turning the check on triggers taring. Turning it off leaves the table as it is.
            if (autoCheck.Checked)
            {
                ApplyTaringCheck();
            }
        }

        private void ApplyTaringCheck()
        {
            var confirmed = false;
            confirmed = ConfirmOverwrite();

            if (confirmed == false)
            {
                // If the user declines, the check is reverted. That toggle does nothing further,
                // because OnTaringToggled ignores the unchecked state.
                autoCheck.Checked = false;

                return;
            }
            StartTaring();
        }

        private bool ConfirmOverwrite()
        {
            // Confirmation is needed only when some row has an Output or hasCustomChanges is set.
            // The message lists whichever reasons apply, then the question. Only a No answer
            // returns false.
            var outputNotEmpty = bindingList.Any(item => item.Output != null);

            if (!outputNotEmpty && !hasCustomChanges)
            {
                return true;
            }

            var customChangesText = hasCustomChanges ? str_CustomChangesDetected + Environment.NewLine : string.Empty;
            var outputNotEmptyText = outputNotEmpty ? str_ColumnOutputIsNotEmpty + Environment.NewLine : string.Empty;

            var message = new StringBuilder();
            message.Append(customChangesText);
            message.Append(outputNotEmptyText);
            message.Append(str_TaringTableWillBeRefilledQuestion);

            var result = XtraMessageBox.Show(this, message.ToString(), str_TaringTableWillBeRefilled, MessageBoxButtons.YesNo);

            if (result == DialogResult.No)
            {
                return false;
            }

            return true;
        }

        private void StartTaring()
        {
            // isDirty stays set while the table is rebuilt. Afterwards it is cleared together with
            // hasCustomChanges, so the rebuilt table counts as unmodified.
            isDirty = true;

            Diagram.AxisX.ConstantLines.Clear();
            bindingList.Clear();

            // The approximation track bar works in tenths: a value of 15 gives 1.5. The duration
            // track bar works in seconds: 30 gives 30 seconds.
            var approximation = approximationTrackBar.Value / 10d;
            var duration = TimeSpan.FromSeconds(durationTrackBar.Value);

            // Without a calibrator or its data, the table stays empty after the clears above.
            if (calibrator != null && calibrator.DataItems.Any())
            {
                var steps = calibrator.Taring(approximation, duration);

                for (var index = 0; index < steps.Length; index++)
                {
                    var step = steps[index];
                    bindingList.Add(new ChartTareTableItem(step.Value));
                }
            }

            hasCustomChanges = false;
            isDirty = false;
        }

        private void RefreshChart2()
        {
            try
            {
                // The calibrator and chart are cleared first, so a missing calibrator or input
                // leaves an empty chart. That early return skips UpdateLayoutVisibility.
                calibrator?.Clear();

                chartControl.DataSource = null;
                Diagram.AxisX.ConstantLines.Clear();

                if (calibrator == null || !SelectedInput.HasValue)
                {
                    return;
                }

                var input = SelectedInput.Value;

                // The series name and the Y axis title switch between frequency and ADC texts
                // depending on the input.
                FirstSeries.Name = IsFrequencyInput(input) ? str_SeriesDataHz : str_SeriesDataAdc;
                Diagram.AxisY.Title.Text = IsFrequencyInput(input) ? str_AxisYHz : str_AxisYAdc;

                calibrator.UpdateDataItems(input, dateTimeSelector.DateTimeFromUtc, dateTimeSelector.DateTimeToUtc);
                chartControl.DataSource = calibrator.DataItems;

                ResetAxisRanges();
                UpdateLayoutVisibility();
            }
            catch (Exception ex)
            {
                // Exceptions are logged through the shell logger when one is available. Otherwise
                // they are silently dropped.
                if (autoGraphShell == null)
                {
                    return;
                }
                autoGraphShell.Logger.LogError("DevExpress Error" + ex.Message, ex);
            }
        }

        private void UpdateLayoutVisibility()
        {
            // The chart and the caption are always shown in opposite states, depending on HasData.
            chartLayoutItem.Visibility = HasData == true ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            captionItem.Visibility = HasData == true ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        private void SetSeriesVisibility(bool visible)
        {
            var axisVisibility = DevExpress.Utils.DefaultBoolean.False;

            axisVisibility = visible == true ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;

            // The second and third series always share one visibility state. The third series' own
            // Y axis is shown or hidden along with them.
            SecondSeries.Visible = visible;

            ((LineSeriesView)ThirdSeries.View).AxisY.Visibility = axisVisibility;

            ThirdSeries.Visible = visible;
        }
    }
}
