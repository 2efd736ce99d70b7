using System;
using System.Drawing;
using AGInterfaces;
using AutoGRAPHShell.UI.Exporters;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    /// <summary>
    /// The data viewer panel's pieces that no file of the first commit holds, written from their callers: the names the
    /// other pieces read the designer's items under, the text of the entries' cells, the look's lines, the export and menu
    /// handlers the designer and InitializeItemEvents bind.
    /// </summary>
    public partial class DataViewerPanel
    {
        /// <summary>The limits offered for how many entries a data base source loads (after Auto, no limit).</summary>
        static DataViewerPanel()
        {
            EntryTypeValues = new[] { 100, 1000, 10000, 100000 };
        }

        /// <summary>The designer makes the hide-intermediate-entries check item as FocusedRowItem.</summary>
        private BarCheckItem FocusedRowItem { get => HideIntermediateEntriesItem; set => HideIntermediateEntriesItem = value; }

        /// <summary>The value of the parameter in the entry (the parameter's array of the tabular values).</summary>
        private object GetEntryValue(DevPrmInfo prm, int entry)
        {
            return Arrays[prm.creationIndex].GetValue(entry);
        }

        /// <summary>
        /// The text of a cell of the entries grid (or of the final values grid): for a parameter's column its value in the
        /// row's entry, formatted by the parameter's format; for the index columns the entry's trip, file, place in the
        /// file and kind. The cell shows this text.
        /// </summary>
        private string SetCellDisplayText(object sender, RowCellCustomDrawEventArgs args, Array[] arrays, DevPrmInfo statusPrm, bool[] enabled, Size imageSize, IDisposable resources)
        {
            var view = sender as GridView;
            if (view == null || args.Column == null || !(view.GetRow(args.RowHandle) is int entry))
                return null;
            IDataViewerFormatters formatters = Shell.GetFormatters();
            string text = null;
            if (args.Column.Tag is DevPrmInfo prm)
            {
                Array values = arrays != null && prm.creationIndex >= 0 && prm.creationIndex < arrays.Length ? arrays[prm.creationIndex] : null;
                if (values != null && entry < values.Length)
                    text = formatters.ToCustomString(values.GetValue(entry), prm.format);
            }
            else if (view == bandedView && EntryKeys != null && entry < EntryKeys.Length)
            {
                if (args.Column == FileColumn)
                    text = (EntryKeys[entry] >> 24).ToString();
                else if (args.Column == PositionColumn)
                    text = (EntryKeys[entry] & 0xFFFFFF).ToString();
                else if (args.Column == TripColumn && ParamIndexes != null && SwitchIndexes != null)
                {
                    int trip = Math.Max(ParamIndexes[entry], SwitchIndexes[entry]);
                    text = trip > 0 ? trip.ToString() : string.Empty;
                }
                else if (args.Column == EntryDescColumn && RawData != null)
                    text = formatters.ToCustomString((sbyte)RawData[entry]);
            }
            if (text != null)
                args.DisplayText = text;
            return text;
        }

        /// <summary>The text of a cell as the copied rows give it.</summary>
        private string GetCellDisplayText(GridView view, GridColumn column, int rowHandle)
        {
            return RenderCellText(view, new RowCellCustomDrawEventArgs(rowHandle, column, null, Rectangle.Empty, string.Empty), DrawingResources) ?? string.Empty;
        }

        /// <summary>The entry's row is its value in the list the grid shows.</summary>
        private bool IsSelectedSource(AGInterfaces.LookUpEditItem item)
        {
            return Equals(item.Value, SourceEditItem.EditValue);
        }

        /// <summary>The lines the grids draw between rows take the colour of the look's dark lines.</summary>
        private void ApplyLookAndFeel(UserLookAndFeel lookAndFeel, AGInterfaces.IAutoGRAPHShell shell)
        {
            SeparatorPen?.Dispose();
            SeparatorPen = new Pen(SystemColors.ControlDark);
        }

        /// <summary>The statistic panel keeps the width it was given as the panel is resized.</summary>
        private void OnStatisticSplitterReset(object sender, EventArgs args)
        {
            ListSplitContainer.SplitterPositionChanged -= OnStatisticSplitterMoved;
            ListSplitContainer.SplitterPosition = StatisticWidth;
            ListSplitContainer.SplitterPositionChanged += OnStatisticSplitterMoved;
        }

        /// <summary>The files menu jumps to the first or last entry of the focused file: only with a file focused.</summary>
        private void OnStatisticsMenuPopup(object sender, EventArgs args)
        {
            bool fileFocused = AdvancedView.GetFocusedRow() is FileItem;
            ShowAllItem.Enabled = fileFocused;
            HideAllItem.Enabled = fileFocused;
        }

        /// <summary>The entries grid as shown, to an Excel workbook (started on the worker thread by StartOverflowCheck).</summary>
        private void ExportToExcel()
        {
            ExcelExporter.ExportTripArrays(Arrays, bandedView, (column, row, resources) => GetCellDisplayText(bandedView, column, row), false, false, DrawingResources);
        }

        // The export menu: Excel (the workbook) and the device data file; the printable formats, in Extension's order.
        private void OnPrimaryItemClick(object sender, ItemClickEventArgs e) => StartOverflowCheck();
        private void OnSecondaryItemClick(object sender, ItemClickEventArgs e) => ExportViewerData();
        private void OnExtension0Click(object sender, ItemClickEventArgs e) => ExportPrintableEntries(Extension.excel);
        private void OnExtension1Click(object sender, ItemClickEventArgs e) => ExportPrintableEntries(Extension.csv);
        private void OnExtension2Click(object sender, ItemClickEventArgs e) => ExportPrintableEntries(Extension.html);
        private void OnExtension3Click(object sender, ItemClickEventArgs e) => ExportPrintableEntries(Extension.mht);
        private void OnExtension4Click(object sender, ItemClickEventArgs e) => ExportPrintableEntries(Extension.pdf);
        private void OnExtension5Click(object sender, ItemClickEventArgs e) => ExportPrintableEntries(Extension.png);
        private void OnExtension6Click(object sender, ItemClickEventArgs e) => ExportPrintableEntries(Extension.rtf);
        private void OnExtension7Click(object sender, ItemClickEventArgs e) => ExportPrintableEntries(Extension.preview);
    }
}
