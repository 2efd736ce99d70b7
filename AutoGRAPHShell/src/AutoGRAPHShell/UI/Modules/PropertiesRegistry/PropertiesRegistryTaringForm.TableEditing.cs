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
        private void DrawRowIndicator(object e, RowIndicatorCustomDrawEventArgs f)
        {
            if (!f.Info.IsRowIndicator)
                return;

            if (f.RowHandle < 0)
                return;

            AppearanceObject appearance = this.gridView.Appearance.GetIndicatorAppearance();

            SizeF p = f.Graphics.MeasureString(this.chartBindingList.Count.ToString(), appearance.Font);
            int i = (int)p.Width + 19;

            if (gridView.IndicatorWidth != i)
            {
                gridView.IndicatorWidth = i;

                int r = gridView.FocusedRowHandle;
                gridView.RefreshData();
                gridView.FocusedRowHandle = r;
            }

            f.Info.DisplayText = (f.RowHandle + 1).ToString();
        }

        private void HandleGridButtonPressed(object e, ButtonPressedEventArgs f)
        {
            switch (f.Button.Kind)
            {
                case ButtonPredefines.Delete: // удаление строк таблицы
                    int i = gridView.FocusedRowHandle;

                    gridView.DeleteRow(i);

                    if (i >= gridView.DataRowCount)
                        gridView.FocusedRowHandle = gridView.DataRowCount - 1;

                    gridView.SelectRow(gridView.FocusedRowHandle);

                    RedrawChart();

                    break;
            }
        }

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

        private void OnItemsListChanged(object e, ListChangedEventArgs f)
        {
            if (f.ListChangedType == ListChangedType.ItemMoved)
                return;

            if (isLoadingData)
                return;

            PropertiesRegistryTaringForm.ColumnMatcher g = new PropertiesRegistryTaringForm.ColumnMatcher();

            g.property = f.PropertyDescriptor;

            if (f.ListChangedType != ListChangedType.ItemChanged || (g.property != null && gridView.Columns.Any(g.MatchesColumn)))
            {
                autoTaringCheck.Checked = false;

                hasCustomChanges = true;
            }

            this.RedrawChart();
        }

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
        
        private int[] GetSelectedRowHandles()  // ¬озвращает коллекцию выделенных строк таблицы
        {
            return gridView.GetSelectedRows().Select(this.GetSourceRowIndex).ToArray();
        }

        private void OnRefreshTimerTick()  // ”станавливает выделение табличных точек графика, соответствующих выделенным строкам в таблице, при этом отменив выделение табличных точек в остальных строках
        {
            this.refreshTimer.Stop();

            this.DeselectFilteredLines();
            
            foreach (PropertiesRegistryTaringForm.SelectableNotifiableConstantLine line in this.GetSelectedRowHandles().Select(this.GetConstantLine).Where(PropertiesRegistryTaringForm.DelegateCache.Instance.IsLinePresent))
                line.Selected = true;
        }

        private void CopyTableToClipboard()  // ¬ыделение в таблице строк преобразует в текст и копирует в буфер обмена, в т.ч. при совместном использовании с Excel, данные будут колонками
        {
            int[] a = this.GetSelectedRowHandles();

            if (a.Length == 0)
                return;

            StringBuilder stringBuilder = new StringBuilder();

            foreach (int index in a)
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

        private void PasteTableFromClipboard()
        {
            gridView.ClearSelection();

            string text = Clipboard.GetText();
            
            List<PropertiesRegistryTaringForm.ChartTareTableItem> list1 = new List<PropertiesRegistryTaringForm.ChartTareTableItem>();

            string[] strArray1 = text.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            int colHdle = this.gridView.Columns.Count;

            // Line by line
            for (int index1 = 0; index1 < strArray1.Length; ++index1)
            {
                PropertiesRegistryTaringForm.ChartTareTableItem tareTableItem = new PropertiesRegistryTaringForm.ChartTareTableItem();

                string[] strArray2 = strArray1[index1].Split(new char[1] { '\t' });

                colHdle = Math.Min(strArray2.Length, colHdle);

                chartBindingList.Add(tareTableItem);

                list1.Add(tareTableItem);

                // Column by column
                for (int index2 = 0; index2 < colHdle; ++index2)
                {
                    if (!(double.TryParse(strArray2[index2].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out double result)))
                        continue;

                    switch (index2)
                    {
                        case 0:
                            tareTableItem.outputVal = result;
                            break;
                        case 1:
                            tareTableItem.inputVal = result;
                            break;
                        case 2:
                            tareTableItem.supplyVal = new double?(result);
                            break;
                    }
                }
            }

            if (list1.Count > 0)
                gridView.FocusedRowHandle = gridView.FindRow(list1[0]);

            foreach (PropertiesRegistryTaringForm.ChartTareTableItem item in list1)
                gridView.SelectRow(gridView.GetRowHandle(chartBindingList.IndexOf(item)));
        }

        /// <summary>
        /// Update the combobox menu size.
        /// </summary>
        private void SyncPopupWidth(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            LookUpEdit luEdit = (LookUpEdit)sender;

            luEdit.Properties.PopupWidth = luEdit.Width;
        }

        private void OnSettingsChanged(object e, EventArgs f)
        {
            this.RedrawChart();
        }

        private void RedrawChart()  // ѕодготавливает данные дл€ построени€ графика зависимости входных данных в таблице от выходных и дает команду на его построение заново
        {
            if (approximationLookUp.EditValue == null)
                return;

            ChartTareTableItem focusedItem = this.FocusedTareRow;

            Bitmap bitmap = new Bitmap(chartPictureBox.Width, chartPictureBox.Height);

            double? nullable = null;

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
                            double? nullable1 = focusedItem.supplyVal;

                            if (nullable1.Value != 0.0)
                            {
                                double? nullable2 = focusedItem.inputVal;

                                double num = nullable2.Value;

                                nullable1 = focusedItem.supplyVal;

                                nullable = new double?(num / nullable1.Value);
                            }
                        }
                    }
                }
            }
            else
                nullable = focusedItem != null ? focusedItem.inputVal : new double?();

            RenderChartImage(bitmap, dependsOnSupplyCheck.Checked, (ApproximationType)approximationLookUp.EditValue, this.chartBindingList, this.Font, this.foregroundPen, this.fillBrush, this.backgroundBrush, this.inputColumn.Caption, this.nameColumn.Caption, nullable, focusedItem == null ? new double?() : focusedItem.inputVal, focusedItem == null ? new double?() : focusedItem.outputVal, this.dashedPen);

            this.chartPictureBox.Image = bitmap;
        }
    }
}
