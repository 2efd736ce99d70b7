/*
 * Edits the tare table grid and keeps the chart, the error indicator and the auto-taring state in
 * step with it. Grid and control events come in through the handlers here. Many of them end in
 * RedrawChart, which renders a bitmap from chartBindingList and the focused row. User edits clear
 * autoTaringCheck and set hasCustomChanges, unless isLoadingData is set. Copy and paste exchange
 * rows as tab-separated text in the column order output, input, supply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm
    {
        /// <summary>
        /// Sizes the indicator column to fit the widest row number: the measured width of the row
        /// count's text plus 19 pixels of padding, so 150 rows measure "150". Changing the width
        /// calls RefreshData, so the focused handle is saved and restored around it. Rows then show
        /// 1-based numbers.
        /// </summary>
        private void DrawRowIndicator(object e, RowIndicatorCustomDrawEventArgs f)
        {
            if (!f.Info.IsRowIndicator)
                return;

            // Negative handles are not data rows, so they get no number.
            if (f.RowHandle < 0)
                return;

            AppearanceObject appearance = this.gridView.Appearance.GetIndicatorAppearance();

            SizeF countTextSize = f.Graphics.MeasureString(this.chartBindingList.Count.ToString(), appearance.Font);
            int indicatorWidth = (int)countTextSize.Width + 19;

            if (gridView.IndicatorWidth != indicatorWidth)
            {
                gridView.IndicatorWidth = indicatorWidth;

                int focusedRow = gridView.FocusedRowHandle;
                gridView.RefreshData();
                gridView.FocusedRowHandle = focusedRow;
            }

            f.Info.DisplayText = (f.RowHandle + 1).ToString();
        }

        /// <summary>
        /// Only the Delete button is handled. If the deleted row was the last one, focus moves to
        /// the new last row: with 5 rows, deleting handle 4 leaves DataRowCount 4, so focus goes to
        /// 3. The focused row is then selected and the chart redrawn.
        /// </summary>
        private void HandleGridButtonPressed(object e, ButtonPressedEventArgs f)
        {
            switch (f.Button.Kind)
            {
                case ButtonPredefines.Delete: // удаление строк таблицы
                    int rowHandle = gridView.FocusedRowHandle;

                    gridView.DeleteRow(rowHandle);

                    if (rowHandle >= gridView.DataRowCount)
                        gridView.FocusedRowHandle = gridView.DataRowCount - 1;

                    gridView.SelectRow(gridView.FocusedRowHandle);

                    RedrawChart();

                    break;
            }
        }

        /// <summary>
        /// Copies the checkbox state into the binding list and the error column's visibility. Only
        /// when the checkbox itself raised the event does it also switch series visibility, turn
        /// off auto-taring and update the calibrator, if there is one. Other callers can pass
        /// another sender to resync without those side effects.
        /// </summary>
        private void OnDependsOnSupplyChanged(object e, EventArgs f)
        {
            this.chartBindingList.DependsOnSupply = dependsOnSupplyCheck.Checked;

            errorColumn.Visible = dependsOnSupplyCheck.Checked;

            this.RedrawChart();

            if (e == dependsOnSupplyCheck)
            {
                this.SetSeriesVisibility(dependsOnSupplyCheck.Checked);

                this.autoTaringCheck.Checked = false;

                if (this.calibrator != null)
                    this.calibrator.DependsOnSupply = dependsOnSupplyCheck.Checked;
            }
        }

        private void OnFocusedRowChanged(object e, FocusedRowChangedEventArgs f)
        {
            this.RedrawChart();
        }

        /// <summary>
        /// Commits the editor's text to the row while the user types. PostEditor followed by
        /// ShowEditor resets the caret, so the caret position and selection length are saved first
        /// and restored afterwards.
        /// </summary>
        private void PreserveEditorSelection(object e, EventArgs f)
        {
            TextEdit textEdit = gridView.ActiveEditor as TextEdit;

            // save current caret position and selection length
            int caretPosition = textEdit.SelectionStart;
            int selectionLength = textEdit.SelectionLength;

            gridView.PostEditor();
            gridView.ShowEditor();

            // restore the editors caret position and selection length
            textEdit.SelectionStart = caretPosition;
            textEdit.SelectionLength = selectionLength;
        }

        /// <summary>
        /// Moves, and changes made while data is loading, are ignored. Adds, deletes and resets
        /// always count as user edits. An ItemChanged counts only if its property matches a grid
        /// column, as decided by ColumnMatcher. A user edit turns off auto-taring and marks
        /// hasCustomChanges. The chart is redrawn in every case that gets past the early returns.
        /// </summary>
        private void OnItemsListChanged(object e, ListChangedEventArgs f)
        {
            if (f.ListChangedType == ListChangedType.ItemMoved)
                return;

            if (isLoadingData)
                return;

            PropertiesRegistryTaringForm.ColumnMatcher columnMatcher = new PropertiesRegistryTaringForm.ColumnMatcher();

            columnMatcher.property = f.PropertyDescriptor;

            if (f.ListChangedType != ListChangedType.ItemChanged || (columnMatcher.property != null && gridView.Columns.Any(columnMatcher.MatchesColumn)))
            {
                autoTaringCheck.Checked = false;

                hasCustomChanges = true;
            }

            this.RedrawChart();
        }

        /// <summary>
        /// Updates the error indication on the cancel button: while the list has errors, its
        /// tooltip carries the error message and its image is the default error icon; otherwise
        /// both are cleared.
        /// </summary>
        private void UpdateErrorIndicator(object e, EventArgs f)  // ”правление индикацией ошибок записи в таблицу тарировочных данных
        {
            if (this.chartBindingList.HasError)
                cancelButton.ToolTip = this.str_ErrorMessageTareTableHasSomeErrors;
            else
                cancelButton.ToolTip = string.Empty;

            if (chartBindingList.HasError)
            {
                cancelButton.ToolTipIconType = ToolTipIconType.None;
                this.cancelButton.Image = BaseEdit.DefaultErrorIcon;
            }
            else
            {
                cancelButton.ToolTipIconType = ToolTipIconType.Error;
                this.cancelButton.Image = null;
            }
        }
        
        /// <summary>
        /// Maps each selected grid handle through GetSourceRowIndex to an index in
        /// chartBindingList, so that callers index the list rather than the view's order.
        /// </summary>
        private int[] GetSelectedRowHandles()  // ¬озвращает коллекцию выделенных строк таблицы
        {
            return gridView.GetSelectedRows().Select(this.GetSourceRowIndex).ToArray();
        }

        /// <summary>
        /// Stops its own timer, so each start gives one pass. It deselects the lines, then selects
        /// the line of each selected row that passes IsLinePresent.
        /// </summary>
        private void OnRefreshTimerTick()  // ”станавливает выделение табличных точек графика, соответствующих выделенным строкам в таблице, при этом отменив выделение табличных точек в остальных строках
        {
            this.refreshTimer.Stop();

            this.DeselectFilteredLines();
            
            foreach (PropertiesRegistryTaringForm.SelectableNotifiableConstantLine line in this.GetSelectedRowHandles().Select(this.GetConstantLine).Where(PropertiesRegistryTaringForm.DelegateCache.Instance.IsLinePresent))
                line.Selected = true;
        }

        /// <summary>
        /// Writes one line per selected row as output TAB input, plus TAB supply when the error
        /// column is shown. A missing value leaves its cell empty, so the columns stay aligned.
        /// StringBuilder appends the numbers in the current culture's format.
        /// </summary>
        private void CopyTableToClipboard()  // ¬ыделение в таблице строк преобразует в текст и копирует в буфер обмена, в т.ч. при совместном использовании с Excel, данные будут колонками
        {
            int[] selectedRows = this.GetSelectedRowHandles();

            if (selectedRows.Length == 0)
                return;

            StringBuilder stringBuilder = new StringBuilder();

            foreach (int index in selectedRows)
            {
                TareTableItem tareTableItem = this.chartBindingList[index];

                if (tareTableItem.outputVal.HasValue)
                    stringBuilder.Append(tareTableItem.outputVal.Value);

                stringBuilder.Append("\t");

                if (tareTableItem.inputVal.HasValue)
                    stringBuilder.Append(tareTableItem.inputVal.Value);

                if (this.errorColumn.Visible)
                {
                    stringBuilder.Append("\t");

                    if (tareTableItem.supplyVal.HasValue)
                        stringBuilder.Append(tareTableItem.supplyVal.Value);
                }

                stringBuilder.Append(Environment.NewLine);
            }

            Clipboard.SetDataObject(stringBuilder.ToString());
        }

        private void DoNothing()
        {
        }

        /// <summary>
        /// Appends each non-empty clipboard line as a new item. Tab-separated cells 0, 1 and 2 fill
        /// output, input and supply. Afterwards the first pasted row is focused and all pasted rows
        /// are selected.
        /// </summary>
        private void PasteTableFromClipboard()
        {
            gridView.ClearSelection();

            string clipboardText = Clipboard.GetText();
            
            List<PropertiesRegistryTaringForm.ChartTareTableItem> pastedItems = new List<PropertiesRegistryTaringForm.ChartTareTableItem>();

            string[] clipboardLines = clipboardText.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            int columnCount = this.gridView.Columns.Count;

            // Line by line
            for (int lineIndex = 0; lineIndex < clipboardLines.Length; ++lineIndex)
            {
                PropertiesRegistryTaringForm.ChartTareTableItem tareTableItem = new PropertiesRegistryTaringForm.ChartTareTableItem();

                string[] lineCells = clipboardLines[lineIndex].Split(new char[1] { '\t' });

                // columnCount only shrinks. If the first line has 2 cells, later lines read at
                // most 2 cells, even lines that have 3.
                columnCount = Math.Min(lineCells.Length, columnCount);

                chartBindingList.Add(tareTableItem);

                pastedItems.Add(tareTableItem);

                // Column by column
                for (int columnIndex = 0; columnIndex < columnCount; ++columnIndex)
                {
                    // Both '.' and ',' become the current culture's decimal separator, so "1.5"
                    // and "1,5" both parse as 1.5. A cell that does not parse leaves its field
                    // unset.
                    if (!(double.TryParse(lineCells[columnIndex].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out double cellValue)))
                        continue;

                    switch (columnIndex)
                    {
                        case 0:
                            tareTableItem.outputVal = cellValue;
                            break;
                        case 1:
                            tareTableItem.inputVal = cellValue;
                            break;
                        case 2:
                            tareTableItem.supplyVal = new double?(cellValue);
                            break;
                    }
                }
            }

            if (pastedItems.Count > 0)
                gridView.FocusedRowHandle = gridView.FindRow(pastedItems[0]);

            foreach (PropertiesRegistryTaringForm.ChartTareTableItem item in pastedItems)
                gridView.SelectRow(gridView.GetRowHandle(chartBindingList.IndexOf(item)));
        }

        /// <summary>
        /// Update the combobox menu size.
        /// </summary>
        private void SyncPopupWidth(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            // Makes the drop-down list exactly as wide as the lookup editor.
            LookUpEdit luEdit = (LookUpEdit)sender;

            luEdit.Properties.PopupWidth = luEdit.Width;
        }

        private void OnSettingsChanged(object e, EventArgs f)
        {
            this.RedrawChart();
        }

        /// <summary>
        /// Draws nothing until an approximation type is chosen. A fresh bitmap the size of the
        /// picture box is rendered with the focused row's values and the column captions.
        /// </summary>
        private void RedrawChart()  // ѕодготавливает данные дл€ построени€ графика зависимости входных данных в таблице от выходных и дает команду на его построение заново
        {
            if (approximationLookUp.EditValue == null)
                return;

            ChartTareTableItem focusedItem = this.FocusedTareRow;

            Bitmap bitmap = new Bitmap(chartPictureBox.Width, chartPictureBox.Height);

            double? focusedAdc = null;

            // With supply dependence, the focused point is input divided by supply, and only when
            // both are set and supply is nonzero. For example, input 2.5 and supply 5 give 0.5;
            // otherwise the value stays null. Without supply dependence, the raw input is used.
            if (dependsOnSupplyCheck.Checked)
            {
                if (focusedItem != null)
                {
                    double? inputVal = focusedItem.inputVal;

                    if (inputVal.HasValue)
                    {
                        double? supplyVal = focusedItem.supplyVal;

                        if (supplyVal.HasValue)
                        {
                            double? focusedSupply = focusedItem.supplyVal;

                            if (focusedSupply.Value != 0.0)
                            {
                                double? focusedInput = focusedItem.inputVal;

                                double inputValue = focusedInput.Value;

                                focusedSupply = focusedItem.supplyVal;

                                focusedAdc = new double?(inputValue / focusedSupply.Value);
                            }
                        }
                    }
                }
            }
            else
                focusedAdc = focusedItem != null ? focusedItem.inputVal : new double?();

            RenderChartImage(bitmap, dependsOnSupplyCheck.Checked, (ApproximationType)approximationLookUp.EditValue, this.chartBindingList, this.Font, this.foregroundPen, this.fillBrush, this.backgroundBrush, this.inputColumn.Caption, this.nameColumn.Caption, focusedAdc, focusedItem == null ? new double?() : focusedItem.inputVal, focusedItem == null ? new double?() : focusedItem.outputVal, this.dashedPen);

            // Each redraw replaces the picture box image with the new bitmap.
            this.chartPictureBox.Image = bitmap;
        }
    }
}
