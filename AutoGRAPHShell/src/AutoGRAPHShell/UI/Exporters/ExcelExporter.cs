/*
 * Exports the visible part of a banded grid to an .xlsx workbook, saves it in the temp folder and
 * tries to open it. Each static entry point builds an instance holding the grid, a cell-text
 * callback and an object passed on to that callback, then runs one private ToExcel overload. Every
 * overload first calls WriteGridHeader, which walks the bands recursively to write captions, fills
 * each column with values from the given arrays, adds total formulas and styles the header, data
 * and totals rows. The overload then writes its own text into leading worksheet columns. Cell
 * values are typed and formatted by WriteTotal and aligned by AlignCells, both driven by each
 * column's DevPrmInfo.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Diagnostics;

using AGInterfaces;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors;

using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.TripsSelector;

using ClosedXML.Excel;

#endregion

namespace AutoGRAPHShell.UI.Exporters
{
    /// <summary>
    /// Represents a helper class that is used when exporting analysis grid content
    /// into XLSX format.
    /// </summary>
    public partial class ExcelExporter
    {
        #region Constants
        /// <summary>
        /// Thin style for the outer borders of the data block and for every edge of the header
        /// cells; hairlines separate the data rows.
        /// </summary>
        private const XLBorderStyleValues borderStyle = XLBorderStyleValues.Thin; //for marking cells' borders later
        private const string worksheetName = "Sheet1";
        #endregion

        #region Private fields
        private readonly BandedGridView gridView;
        /// <summary>
        /// Callback that yields a grid cell's display text from its column and data row index; the
        /// third argument is always aga2Obj, which the shown code only forwards here.
        /// </summary>
        private readonly Func<GridColumn, int, IDisposable, string> getCellText;
        private readonly IDisposable aga2Obj;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes <see cref="ExcelExporter"/> class instance.
        /// </summary>
        /// <param name="gridView">the instance of <see cref="BandedGridView"/>
        /// class which is to be exported.
        /// </param>
        /// <param name="getCellText">the callback function that is used to get cell value
        /// as string by its column, row and network objects.
        /// </param>
        /// <param name="aga2Obj">the instance of <see cref="IDisposable"/>
        /// class used to get cell value.
        /// </param>
        protected ExcelExporter(BandedGridView gridView, Func<GridColumn, int, IDisposable, string> getCellText, IDisposable aga2Obj)
        {
            this.gridView = gridView;
            this.getCellText = getCellText;
            this.aga2Obj = aga2Obj;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Takes <see cref="BandedGridView"/> instance specified in constructor
        /// and export it into XLSX format. Only visible elements of grid are exported.
        /// </summary>
        public static void ToExcel(Array[] tripArrays, SharerInfo[] sharerInfoArrays, BandedGridView gridView, Func<GridColumn, int, IDisposable, string> getCellText, IDisposable aga2Obj)
        {
            // Each entry point makes a fresh exporter, so one call writes and saves one workbook
            // and tries to open it; nothing is kept between calls.
            ExcelExporter exporter = new ExcelExporter(gridView, getCellText, aga2Obj);
            exporter.ToExcel(tripArrays, sharerInfoArrays);
        }

        /// <summary>
        /// Stage export: groupStages picks whether the two text columns go to worksheet columns 1
        /// and 2 or to 2 and 3.
        /// </summary>
        public static void ToExcel(StageDataArrays stage, BandedGridView gridView, Func<GridColumn, int, IDisposable, string> getCellText, bool groupStages, IDisposable aga2Obj)
        {
            ExcelExporter exporter = new ExcelExporter(gridView, getCellText, aga2Obj);
            exporter.ToExcel(stage, groupStages);
        }

        /// <summary>
        /// Variant for trip arrays without sharer data; hasSharers and groupStages select which
        /// leading columns are rewritten as text.
        /// </summary>
        internal static void ExportTripArrays(Array[] arrays, BandedGridView gridView, Func<GridColumn, int, IDisposable, string> getCellText, bool hasSharers, bool groupStages, IDisposable aga2Obj)
        {
            ExcelExporter exporter = new ExcelExporter(gridView, getCellText, aga2Obj);
            exporter.ToExcel(arrays, hasSharers, groupStages);
        }

        #endregion

        #region Private methods
        #region Excel writing
        /// <summary>
        /// Writes specified <see cref="Array"/> elements in Excel format with
        /// previously specified settings.
        /// </summary>
        private void ToExcel(Array[] tripArrays, SharerInfo[] sharerInfoArrays)
        {
            // Null or empty input ends the export before any workbook or file is created.
            if (tripArrays == null || !tripArrays.Any())
                return;

            XLWorkbook workBook = new XLWorkbook();
            IXLWorksheet worksheet;

            int numberOfObjects, startRow;
            worksheet = workBook.Worksheets.Add("Sheet1");
            // DataRowCount fixes how many rows get row numbers and sharer text. The value loops in
            // WriteGridHeader follow the length of the grid's data source instead. The +1 below
            // turns the header height into the first data row: with 2 header rows, data starts at
            // row 3.
            numberOfObjects = gridView.DataRowCount;

            //Writing grid header
            startRow = WriteGridHeader(tripArrays, worksheet, gridView.Bands, numberOfObjects) + 1;

            //Writing row numbers
            for (int i = 0; i < numberOfObjects; i++)
            {
                // Column 1 gets 1-based row numbers, replacing any value WriteGridHeader placed in
                // that worksheet column.
                IXLCell cell = worksheet.Cell(startRow + i, 1);
                cell.Value = (i + 1);
                cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
            }

            // Sharer column col maps to visible grid column col + 1 and worksheet column col + 2,
            // since visible column 0 sits in worksheet column 1; three sharer entries fill
            // worksheet columns 2 to 4.
            if (sharerInfoArrays != null)
            {
                for (int col = 0, excelCol = 2; col < sharerInfoArrays.Length; col++, excelCol++)
                {
                    for (int row = 0, excelRow = startRow; row < numberOfObjects; row++, excelRow++)
                    {
                        IXLCell cell = worksheet.Cell(excelRow, excelCol);
                        // Cells that already hold a value are kept; only empty ones receive the
                        // callback text.
                        if (!cell.IsEmpty())
                            continue;

                        string cellText = getCellText(gridView.VisibleColumns[col + 1], row, aga2Obj);
                        // excelCol and col + 2 address the same cell here; the text is stored with
                        // type Text and wrapped in double quotes, so 12 is written as "12".
                        worksheet.Cell(excelRow, col + 2).DataType = XLDataType.Text;
                        worksheet.Cell(excelRow, col + 2).Value = "\"" + cellText + "\"";
                        cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                    }
                }
            }

            // The workbook is written to a timestamped temp file and then handed to the shell.
            string path = GetTempFileName();
            workBook.SaveAs(path);
            StartFileIfPossible(path);
        }

        /// <summary>
        /// Writes specified <see cref="StageArrays"/> elements in Excel format with
        /// previously specified settings.
        /// </summary>
        private void ToExcel(StageDataArrays data, bool groupStages)
        {
            // Returns without output when data is null, its stage list is null, or that list is
            // empty.
            if (data?.stage == null || !data.stage.Any())
                return;

            XLWorkbook workBook = new XLWorkbook();
            IXLWorksheet worksheet = workBook.Worksheets.Add("Sheet1");
            int numberOfObjects = gridView.DataRowCount;

            //Writing grid header
            int startRow = WriteGridHeader(data.stage, worksheet, gridView.Bands, numberOfObjects) + 1;

            //Writing data
            int from;
            // from is the worksheet column for visible column from - 1. Grouped stages write
            // visible columns 0 and 1 into worksheet columns 1 and 2; otherwise visible columns 1
            // and 2 go into columns 2 and 3.
            if (groupStages) from = 1;
            else from = 2;

            for (int stage = 0, excelRow = startRow; stage < numberOfObjects; stage++, excelRow++)
            {
                // Both cells of each row are overwritten with quoted callback text, replacing any
                // typed value WriteGridHeader put there.
                var currentStage = getCellText(gridView.VisibleColumns[from - 1], stage, aga2Obj);
                var nextCell = getCellText(gridView.VisibleColumns[from], stage, aga2Obj);
                worksheet.Cell(excelRow, from).DataType = XLDataType.Text;
                worksheet.Cell(excelRow, from + 1).DataType = XLDataType.Text;
                worksheet.Cell(excelRow, from + 1).Value = "\"" + nextCell + "\"";
                worksheet.Cell(excelRow, from).Value = "\"" + currentStage + "\"";
            }

            // Only the first of the two rewritten columns is widened to its content; the others
            // keep the width taken from the grid.
            worksheet.Column(from).AdjustToContents();

            string path = GetTempFileName();
            workBook.SaveAs(path);

            StartFileIfPossible(path);
        }

        /// <summary>
        /// Writes specified <see cref="Array"/> elements in Excel format with
        /// previously specified settings.
        /// </summary>
        private void ToExcel(Array[] arrays, bool hasSharers, bool groupStages)
        {

            if (arrays == null || !arrays.Any())
                return;

            XLWorkbook workBook = new XLWorkbook();
            IXLWorksheet worksheet = workBook.Worksheets.Add("Sheet1");

            int numberOfObjects = gridView.DataRowCount;

            //Writing grid header
            int startRow = WriteGridHeader(arrays, worksheet, gridView.Bands, numberOfObjects);

            //Writing the first three columns as text
            if (hasSharers)
            {
                // startRow is the header height returned by WriteGridHeader, so excelRow starts at
                // the first data row: with 2 header rows, row 3.
                for (int row = 0, excelRow = startRow + 1; row < numberOfObjects; row++, excelRow++)
                {
                    // col is post-incremented inside each call, so visible column 0 lands in
                    // worksheet column 1, visible 1 in column 2 and visible 2 in column 3.
                    int col = 0;

                    string firstText = getCellText(gridView.VisibleColumns[col++], row, aga2Obj);
                    worksheet.Cell(excelRow, col).DataType = XLDataType.Text;
                    // The first column is stored as quoted text; the next two keep the unquoted
                    // text under the Excel text number format "@".
                    worksheet.Cell(excelRow, col).Value = "\"" + firstText + "\"";

                    string secondText = getCellText(gridView.VisibleColumns[col++], row, aga2Obj);
                    worksheet.Cell(excelRow, col).Style.NumberFormat.Format = "@";
                    worksheet.Cell(excelRow, col).Value = secondText;

                    string thirdText = getCellText(gridView.VisibleColumns[col++], row, aga2Obj);
                    worksheet.Cell(excelRow, col).Style.NumberFormat.Format = "@";
                    worksheet.Cell(excelRow, col).Value = thirdText;
                }
            }

            if (groupStages)
            {
                // With sharers the stage column follows the three text columns (visible 3,
                // worksheet 4); without them it is visible column 0 in worksheet column 1.
                int sourceCol = hasSharers ? 3 : 0;
                int excelCol = sourceCol + 1;
                for (int row = 0, excelRow = startRow + 1; row < numberOfObjects; row++, excelRow++)
                {
                    string cellText = getCellText(gridView.VisibleColumns[sourceCol], row, aga2Obj);
                    // The text is assigned without setting a data type, unlike the quoted columns
                    // above.
                    worksheet.Cell(excelRow, excelCol).Value = cellText;
                }
            }

            string path = GetTempFileName();
            workBook.SaveAs(path);

            StartFileIfPossible(path);
        }

        /// <summary>
        /// Writes the header, the data and the totals of the grid and styles them.
        /// </summary>
        /// <returns>Number of rows taken by the header.</returns>
        private int WriteGridHeader(IList<Array> arrays, IXLWorksheet worksheet, GridBandCollection bands, int numberOfObjects)
        {
            // The header height serves as the last header row. WriteTableHeader stretches leaf
            // bands down to it, and column values start on the row after it.
            int headerRowCount = GetHeaderRowCount(bands);

            //Writing band headers, columns headers and data
            int columnCount = WriteTableHeader(arrays, worksheet, bands, 1, 1, headerRowCount);
            // Data rows run from headerRowCount + 1 to lastDataRow; with 2 header rows and 5 grid
            // rows that is rows 3 to 7, and the totals row below is row 8.
            int lastDataRow = headerRowCount + numberOfObjects;

            //Creating borders for data
            var dataRange = worksheet.Range(headerRowCount, 1, lastDataRow, columnCount);
            // The range begins at the last header row, whose borders the header styling below
            // overrides; hairline bottoms separate data rows and thin sides separate columns.
            dataRange.Style.Border.BottomBorder = XLBorderStyleValues.Hair;
            dataRange.Style.Border.LeftBorder = borderStyle;
            dataRange.Style.Border.RightBorder = borderStyle;

            // The last data row gets a thin bottom edge in place of the hairline, closing the
            // block above the totals.
            worksheet.Range(lastDataRow, 1, lastDataRow, columnCount).Style.Border.BottomBorder = borderStyle;

            //Setting header style
            IXLRange tRange = worksheet.Range(1, 1, headerRowCount, columnCount);
            // Header cells are centred both ways, boxed in thin lines, grey and bold; merged
            // captions take this style across their whole span.
            tRange.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
            tRange.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
            tRange.Style.Border.TopBorder = borderStyle;
            tRange.Style.Border.BottomBorder = borderStyle;
            tRange.Style.Border.LeftBorder = borderStyle;
            tRange.Style.Border.RightBorder = borderStyle;

            tRange.Style.Fill.BackgroundColor = XLColor.LightGray;
            tRange.Style.Font.Bold = true;

            //Setting totals row style
            int totalsRow = lastDataRow + 1;
            // The totals row sits right below the data; its formulas come from the per-column
            // WriteTableHeader, which puts them on the row after its last value.
            var totalsRange = worksheet.Range(totalsRow, 1, totalsRow, columnCount);
            totalsRange.Style.Border.TopBorder = XLBorderStyleValues.Thin;
            totalsRange.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
            totalsRange.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
            totalsRange.Style.Border.RightBorder = XLBorderStyleValues.Thin;
            totalsRange.Style.Fill.BackgroundColor = XLColor.LightGray;
            totalsRange.Style.Font.Bold = true;

            // Callers add 1 to this height, or start at the next row, to reach the first data row.
            return headerRowCount;
        }

        /// <summary>
        /// Writes captions of the bands beginning at <paramref name="startRow"/> and <paramref name="startCol"/>
        /// together with the data of their visible columns.
        /// </summary>
        /// <returns>Number of worksheet columns taken by the bands.</returns>
        private int WriteTableHeader(IList<Array> arrays, IXLWorksheet worksheet, GridBandCollection bands, int startRow, int startCol, int lastHeaderRow)
        {
            // columnCount sums the worksheet columns used by visible bands at this level, so a
            // parent band can merge its caption over exactly its children's width.
            int columnCount = 0;
            int numberOfBands = bands.Count; //required to iterate through all bands

            //Nested loop to get all band's and column's captions
            for (int nestedBand = 0; nestedBand < numberOfBands; nestedBand++)
            {
                GridBand band = bands[nestedBand];
                // Hidden bands, with all their children, take no worksheet columns.
                if (!band.Visible)
                    continue;
                // Only band captions are written; the cells under a leaf band are merged into its
                // caption, so column captions do not appear.
                worksheet.Cell(startRow, startCol).Value = band.Caption;

                int columns;
                if (band.HasChildren)
                {
                    // Children are laid out one row lower from the same start column; the caption
                    // then spans their total width, e.g. children using 3 columns from column 2
                    // merge columns 2 to 4.
                    columns = WriteTableHeader(arrays, worksheet, band.Children, startRow + 1, startCol, lastHeaderRow);
                    worksheet.Range(startRow, startCol, startRow, startCol + columns - 1).Merge();
                }
                else
                {
                    columns = band.Columns.VisibleColumnCount;
                    int numberOfColumns = band.Columns.Count; //required to iterate through all columns

                    double maxOfWidth = 0;
                    for (int col = 0; col < numberOfColumns; col++)
                    {
                        var column = band.Columns[col];
                        if (!column.Visible)
                            continue;
                        // Each visible column writes its own values, total and width through the
                        // per-column overload.
                        maxOfWidth = Math.Max(maxOfWidth, WriteTableHeader(arrays, worksheet, column, lastHeaderRow));
                    }

                    // A leaf band with no visible columns still takes one column so its caption
                    // has a cell.
                    if (columns == 0)
                        columns = 1;

                    // The leaf caption is merged down to the last header row, so a leaf on row 1
                    // of a two-row header fills rows 1 and 2.
                    worksheet.Range(startRow, startCol, lastHeaderRow, startCol + columns - 1).Merge();
                }
                // startCol moves right by the band's width so the next sibling starts beside it.
                startCol += columns;
                columnCount += columns;
            }
            return columnCount;
        }

        /// <summary>
        /// Writes values and the total of the column below the header and sets the column width.
        /// </summary>
        private double WriteTableHeader(IList<Array> arrays, IXLWorksheet worksheet, GridColumn column, int lastHeaderRow)
        {
            // The worksheet column comes from the grid column's VisibleIndex + 1, not from the
            // startCol that the band overload tracks.
            IXLColumn col = worksheet.Column(column.VisibleIndex + 1);

            TagObject tag = column.Tag as TagObject;
            // The parameter description is taken from a TagObject's devPrmInfo or from the tag
            // itself; columns with neither only get a width.
            DevPrmInfo devPrmInfo = tag == null ? column.Tag as DevPrmInfo : tag.devPrmInfo;
            if (devPrmInfo == null)
            {
                // Width is the grid width divided by 6.5, e.g. 130 gives 20.
                col.Width = column.Width / 6.5;
                return col.Width;
            }

            int retStartRow = lastHeaderRow + 1;
            int rowCount = retStartRow;

            // creationIndex picks which source array holds this column's values.
            var arr = arrays[devPrmInfo.creationIndex];

            // StatusStage rows read the array at each stage's absIndex; an int[] source supplies
            // array indexes in grid order; any other Array source is read position by position;
            // other sources write no values.
            if (gridView.DataSource is StatusStage[] stagesArray)
            {
                for (int stage = 0; stage < stagesArray.Length; stage++, rowCount++)
                {
                    var val = arr.GetValue(stagesArray[stage].absIndex);
                    var cell = col.Cell(rowCount);
                    WriteTotal(cell, val, devPrmInfo, stage, column);
                }
            }
            else
            {
                if (gridView.DataSource is int[] summOrderArray)
                {
                    //Writing values in the order of the grid
                    for (int index = 0; index < summOrderArray.Length; index++, rowCount++)
                    {
                        var val = arr.GetValue(summOrderArray[index]);
                        var cell = col.Cell(rowCount);
                        WriteTotal(cell, val, devPrmInfo, index, column);
                    }
                }
                else
                {
                    if (gridView.DataSource is Array dataArray)
                    {
                        for (int index = 0; index < dataArray.Length; index++, rowCount++)
                        {
                            var val = arr.GetValue(index);
                            var cell = col.Cell(rowCount);
                            WriteTotal(cell, val, devPrmInfo, index, column);
                        }
                    }
                }
            }

            // rowCount now points one past the last value, and that cell becomes the totals cell.
            int lastRow = rowCount - 1;
            // The format already ends with ')', so prefixing "SUM(" completes a formula: values in
            // A3 to A7 give SUM(A3:A7).
            string range = string.Format("{0}:{1})", col.Cell(retStartRow).Address, col.Cell(lastRow).Address);
            IXLCell totalCell = col.Cell(rowCount);
            bool writeTotal = true;
            // addTotal uses totalValueType to choose first, last, MIN, SUM, MAX or AVERAGE;
            // addFirst, addLast and addAverage set their formula directly. Other values leave the
            // totals cell without a formula, but WriteTotal still formats it.
            switch (devPrmInfo.addValueType)
            {
                case AddValueType.addTotal:
                    switch (devPrmInfo.totalValueType)
                    {
                        case TotalValueType.totalLFirst:
                            totalCell.FormulaA1 = col.Cell(retStartRow).Address.ToString();
                            break;
                        case TotalValueType.totalLLast:
                            totalCell.FormulaA1 = col.Cell(lastRow).Address.ToString();
                            break;
                        case TotalValueType.totalLMin:
                            totalCell.FormulaA1 = "MIN(" + range;
                            break;
                        case TotalValueType.totalLSum:
                            totalCell.FormulaA1 = "SUM(" + range;
                            break;
                        case TotalValueType.totalLMax:
                            totalCell.FormulaA1 = "MAX(" + range;
                            break;
                        case TotalValueType.totalLAverage:
                            totalCell.FormulaA1 = "AVERAGE(" + range;
                            break;
                        case TotalValueType.totalNone:
                            // totalNone is the only case that skips WriteTotal for the totals
                            // cell.
                            totalCell.FormulaA1 = null;
                            writeTotal = false;
                            break;
                    }
                    break;
                case AddValueType.addFirst:
                    totalCell.FormulaA1 = col.Cell(retStartRow).Address.ToString();
                    break;
                case AddValueType.addLast:
                    totalCell.FormulaA1 = col.Cell(lastRow).Address.ToString();
                    break;
                case AddValueType.addAverage:
                    totalCell.FormulaA1 = "AVERAGE(" + range;
                    break;
            }

            // With value null and no grid column, WriteTotal only sets the type and format and
            // writes no value of its own into the totals cell.
            if (writeTotal)
                WriteTotal(totalCell, null, devPrmInfo);

            // Alignment covers the values and the totals cell.
            AlignCells(devPrmInfo, col.Cells(retStartRow, rowCount));

            col.Width = column.Width / 6.5;
            return col.Width;
        }

        /// <summary>
        /// Writes the value into the cell according to the parameter's return type and format.
        /// </summary>
        ///<param name="gridColumn">is used to take display text from it when the value is not written.</param>
        /// <param name="index">is only needed to pass to <see cref="getCellText"/>.</param>
        private void WriteTotal(IXLCell totalCell, object value, DevPrmInfo devPrmInfo, int index = 0,
            GridColumn gridColumn = null)
        {
            // For averaged columns the type is looked up in arithmReturnTypes by the parameter's
            // own return type, and both the values and the total use that type.
            var returnType = devPrmInfo.addValueType == AddValueType.addAverage ?
                DevPrmInfo.arithmReturnTypes[(int)devPrmInfo.returnType] : devPrmInfo.returnType;

            // Formats starting with "String" force text taken from the grid's display text, except
            // for time spans; the totals call passes no column, so that cell gets only the Text
            // type.
            if (returnType != ReturnType.returnTimeSpan &&
                !String.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.StartsWith("String"))
            {
                totalCell.DataType = XLDataType.Text;
                if (gridColumn != null)
                    totalCell.Value = getCellText(gridColumn, index, aga2Obj);
                return;
            }

            switch (returnType)
            {
                case ReturnType.returnByte:
                    totalCell.DataType = XLDataType.Number;
                    totalCell.Style.NumberFormat.Format = GetCellNumFormat(devPrmInfo.format);
                    // value is unboxed to the exact type, so it must hold that type; a null value
                    // only sets the type and format.
                    if (value != null)
                        totalCell.Value = (byte)value;
                    break;
                case ReturnType.returnInt32:
                    totalCell.DataType = XLDataType.Number;
                    totalCell.Style.NumberFormat.Format = GetCellNumFormat(devPrmInfo.format);
                    if (value != null)
                        totalCell.Value = (int)value;
                    break;
                case ReturnType.returnInt64:
                    totalCell.DataType = XLDataType.Number;
                    totalCell.Style.NumberFormat.Format = GetCellNumFormat(devPrmInfo.format);
                    if (value != null)
                        totalCell.Value = (long)value;
                    break;
                case ReturnType.returnSingle:
                    totalCell.DataType = XLDataType.Number;
                    totalCell.Style.NumberFormat.Format = GetCellNumFormat(devPrmInfo.format);
                    if (value != null)
                    {
                        double res = (double)value;
                        // NaN or infinite results leave the cell empty.
                        if (double.IsNaN(res) || double.IsInfinity(res))
                            totalCell.Value = null;
                        else
                            totalCell.Value = res;
                    }
                    break;
                case ReturnType.returnBoolean:
                    totalCell.DataType = XLDataType.Boolean;
                    if (value != null)
                        totalCell.Value = (bool)value;
                    break;
                case ReturnType.returnDateTime:
                    totalCell.DataType = XLDataType.DateTime;
                    // Without a format the date shows as yyyyMMdd.
                    totalCell.Style.DateFormat.Format = string.IsNullOrWhiteSpace(devPrmInfo.format) ? "yyyyMMdd" : devPrmInfo.format;
                    if (value != null)
                    {
                        DateTime dt = (DateTime)value;
                        // DateTime.MinValue is treated as no date and left empty.
                        if (dt != DateTime.MinValue)
                            totalCell.Value = dt;
                    }
                    break;
                case ReturnType.returnTimeSpan:
                    if (value != null)
                        totalCell.Value = (TimeSpan)value;
                    totalCell.DataType = XLDataType.TimeSpan;
                    totalCell.Style.DateFormat.Format = "hh:mm:ss.fff";
                    break;
                case ReturnType.returnString:
                    totalCell.DataType = XLDataType.Text;
                    if (value != null)
                        totalCell.Value = value;
                    break;
                default:
                    // Unlisted return types fall back to the grid's display text, and only when a
                    // column is given.
                    totalCell.DataType = XLDataType.Text;
                    if (gridColumn != null)
                        totalCell.Value = getCellText(gridColumn, index, aga2Obj);
                    break;
            }
        }

        private static void AlignCells(DevPrmInfo devPrmInfo, IXLCells cells)
        {
            // Explicit alignments map directly; typical picks by type and format; any other value
            // leaves alignment unchanged.
            switch (devPrmInfo.hAlignment)
            {
                case HAlignment.leftAlign:
                    cells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                    break;
                case HAlignment.center:
                    cells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                    break;
                case HAlignment.rightAlign:
                    cells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                    break;
                case HAlignment.typical:
                    XLAlignmentHorizontalValues horizontal;
                    if (devPrmInfo.returnType == ReturnType.returnImage)
                        horizontal = XLAlignmentHorizontalValues.Center;
                    else if (devPrmInfo.returnType == ReturnType.returnString ||
                             devPrmInfo.returnType == ReturnType.returnText)
                        horizontal = XLAlignmentHorizontalValues.Left;
                    else if (!String.IsNullOrEmpty(devPrmInfo.format) &&
                        devPrmInfo.format.First() == '[' && devPrmInfo.format.Last() == ']')
                        horizontal = XLAlignmentHorizontalValues.Left;
                    else
                        horizontal = XLAlignmentHorizontalValues.Right;

                    //no '[' or ']' found: align right, elsewhere align left 
                    cells.Style.Alignment.Horizontal = horizontal;
                    break;
            }
        }

        #region Format generation methods
        /// <summary>
        /// Gets the cell's number format from the format of the analysis grid cell.
        /// </summary>
        private static string GetCellNumFormat(string format)
        {
            // A null format yields an empty string.
            string retValue = string.Empty;
            if (format == null)
                return retValue;

            string formatParam;
            // Numeric formats begin the result with "0" while Float formats begin empty. Formats
            // of any other kind are returned unchanged, as is any whose remainder after trimming
            // does not parse as an integer.
            if (format.StartsWith("Numeric", true, CultureInfo.InvariantCulture))
            {
                retValue += "0";
                formatParam = format.TrimStart('n');
            }
            else if (format.StartsWith("Float", true, CultureInfo.InvariantCulture))
            {
                formatParam = format.TrimStart('f');
            }
            else
                return format;

            int tmp;
            if (!int.TryParse(formatParam, out tmp))
                return format;

            // A positive count adds that many decimal zeros: a parsed 2 gives "0.00" for Numeric
            // and ".00" for Float; zero or less leaves "0" or an empty string.
            if (tmp > 0)
                retValue = retValue + "." + new string('0', tmp);

            return retValue;
        }
        #endregion
        #endregion

        /// <summary>
        /// Gets the name of a temporary file.
        /// </summary>
        private static string GetTempFileName()
        {
            // The name has one-second resolution, so two exports within the same second map to the
            // same path.
            var path = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("yyyy_MM_dd__HH-mm-ss") + ".xlsx");
            return path;
        }

        private static void StartFileIfPossible(string path)
        {
            try
            {
                // Starting the file path asks the shell to open it with the program registered for
                // .xlsx files.
                Process.Start(path);
            }
            catch (Exception)
            {
                // As a fallback, rundll32 runs shell32's OpenAs_RunDLL with the path, which shows
                // the Windows Open With dialog.
                string arguments = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"shell32.dll");
                arguments = arguments + ",OpenAs_RunDLL " + path;
                // Where no program can be asked to open it, the written file stays as it is: the
                // export itself did not fail.
                try { Process.Start("rundll32.exe", arguments); } catch (Exception) { }
            }
        }
        #endregion
    }
}
