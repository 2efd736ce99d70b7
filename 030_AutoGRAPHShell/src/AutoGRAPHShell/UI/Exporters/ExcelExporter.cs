/*
 * Exports the rows of a DevExpress banded grid to a new ClosedXML workbook, saves it as an .xlsx
 * in the temp folder and asks the shell to open it. Each static entry point builds an exporter
 * around the grid, a cell-text callback and an opaque object passed back to that callback, then
 * runs one of three private ToExcel variants. Every variant first calls AddBandedHeaderRow, which
 * sizes and styles the header, data and total areas; the variant then writes its own cells below
 * the header. AddGridBandCells and AddCell turn source array values into typed, formatted cells
 * with a total formula per column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using ClosedXML.Excel;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Exporters
{
	/// <summary>
	/// Provides methods for exporting grid data to Excel.
	/// </summary>
	public partial class ExcelExporter
	{
		/// <summary>
		/// Border style used on all four sides of the total row.
		/// </summary>
		private const ClosedXML.Excel.XLBorderStyleValues defaultBorderValue = ClosedXML.Excel.XLBorderStyleValues.Thin;
		private const string defaultWorksheetName = "Sheet1";
		private readonly IDisposable aga2Obj;

		/// <summary>
		/// Callback returning the grid's display text for a column and data row index; the third
		/// argument is always aga2Obj.
		/// </summary>
		private readonly Func<GridColumn, int, IDisposable, string> getCellText;
		private readonly BandedGridView gridView;

		protected ExcelExporter(BandedGridView gridView,
			Func<GridColumn, int, IDisposable, string> getCellText,
			IDisposable aga2Obj)
		{
			this.gridView = gridView;
			this.getCellText = getCellText;
			this.aga2Obj = aga2Obj;
		}

		/// <summary>
		/// Trip export: numbers each row in column 1, then fills empty cells for each sharer with
		/// grid text.
		/// </summary>
		public static void ToExcel(Array[] tripArrays, SharerInfo[] sharerInfoArrays, BandedGridView gridView,
			Func<GridColumn, int, IDisposable, string> getCellText,
			IDisposable aga2Obj) {
			ExcelExporter baseExporter = new ExcelExporter(gridView, getCellText, aga2Obj);

			baseExporter.ToExcel(tripArrays, sharerInfoArrays);
		}

		/// <summary>
		/// Stage export: writes a status and a value column for each stage row; groupStages shifts
		/// both one column left.
		/// </summary>
		public static void ToExcel(StageDataArrays stage, BandedGridView gridView,
			Func<GridColumn, int, IDisposable, string> getCellText, bool groupStages,
			IDisposable aga2Obj) {
			ExcelExporter baseExporter = new ExcelExporter(gridView, getCellText, aga2Obj);

			baseExporter.ToExcel(stage, groupStages);
		}

		/// <summary>
		/// Plain array export; the flags choose whether the leading time columns and the header
		/// column values are written.
		/// </summary>
		internal static void ExportArrays(Array[] tripArrays, BandedGridView gridView,
			Func<GridColumn, int, IDisposable, string> getCellText, bool includeMilliseconds,
			bool includeColumnHeader, IDisposable aga2Obj) {
			ExcelExporter baseExporter = new ExcelExporter(gridView, getCellText, aga2Obj);

			baseExporter.ToExcel(tripArrays, includeMilliseconds, includeColumnHeader);
		}

		private void ToExcel(Array[] tripArrays, SharerInfo[] sharerInfoArrays) {
			// With no data arrays nothing is created, saved or opened.
			if (tripArrays == null || !tripArrays.Any())
				return;

			var workbook = new ClosedXML.Excel.XLWorkbook();
			var worksheet = workbook.Worksheets.Add(defaultWorksheetName);

			var totalTripCount = gridView.DataRowCount;
			// AddBandedHeaderRow returns the header depth, so adding one gives the first data row;
			// with two band levels the data starts on row 3.
			var headerRowCount = AddBandedHeaderRow(tripArrays, worksheet, gridView.Bands, totalTripCount) + 1;

			for (var i = 0; i < totalTripCount; i++) {
				var valueCell = worksheet.Cell(headerRowCount + i, 1);
				// Rows are numbered from 1, so the first data row shows 1.
				valueCell.Value = i + 1;
				valueCell.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Center;
			}

			// Despite its name, row is used as the worksheet column index; it starts at 2 because
			// column 1 holds the row numbers.
			var row = 2;

			if (sharerInfoArrays != null) {
				for (var sharerIndex = 0; sharerIndex < sharerInfoArrays.Length; sharerIndex++) {
					for (var i = 0; i < totalTripCount; i++) {
						var cell = worksheet.Cell(headerRowCount + i, row);
						// Cells that already hold a value keep it; only empty cells receive the
						// grid text.
						if (!cell.IsEmpty()) continue;

						// Sharer k reads visible column k + 1 and writes worksheet column k + 2,
						// so visible column 0 lines up with the numbering column.
						var text = getCellText(gridView.VisibleColumns[sharerIndex + 1], i, aga2Obj);
						cell.Value = @"[" + text + @"[";
						cell.DataType = ClosedXML.Excel.XLDataType.Text;
						cell.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Left;
					}

					row++;
				}
			}

			var fileName = GetNewTemporaryExcelFileName();
			workbook.SaveAs(fileName);
			OpenTemporaryFile(fileName);
		}

		private void ToExcel(StageDataArrays stage, bool groupStages) {
			// Returns without a file when stage is null, its stage collection is null or that
			// collection is empty.
			if (stage?.stage == null || !Enumerable.Any(stage.stage))
				return;

			var workbook = new ClosedXML.Excel.XLWorkbook();
			var worksheet = workbook.Worksheets.Add(defaultWorksheetName);

			var totalStageCount = gridView.DataRowCount;

			var headerRowCount = AddBandedHeaderRow(stage.stage, worksheet, gridView.Bands, totalStageCount) + 1;

			// columnCounter is the worksheet column for the status text: 1 when stages are
			// grouped, 2 otherwise. With groupStages false, visible columns 1 and 2 go to
			// worksheet columns 2 and 3.
			var columnCounter = 1;
			if (!groupStages)
				columnCounter += 1;

			for (var i = 0; i < totalStageCount; i++) {
				var statusText = getCellText(gridView.VisibleColumns[columnCounter - 1], i, aga2Obj);
				worksheet.Cell(headerRowCount + i, columnCounter).DataType = ClosedXML.Excel.XLDataType.Text;
				worksheet.Cell(headerRowCount + i, columnCounter).Value = @"" + statusText + @"";
				var valueText = getCellText(gridView.VisibleColumns[columnCounter], i, aga2Obj);
				worksheet.Cell(headerRowCount + i, columnCounter + 1).DataType = ClosedXML.Excel.XLDataType.Text;
				worksheet.Cell(headerRowCount + i, columnCounter + 1).Value = @"" + valueText + @"";
			}

			// Only the status column is resized to fit its text.
			worksheet.Column(columnCounter).AdjustToContents();

			var fileName = GetNewTemporaryExcelFileName();
			workbook.SaveAs(fileName);
			OpenTemporaryFile(fileName);
		}

		/// <summary>
		/// Exports grid content to Excel.
		/// </summary>
		/// <param name="sourceDataArrays">The data arrays behind the grid.</param>
		/// <param name="includeMilliseconds">Whether the first columns are written as text with milliseconds formatting.</param>
		/// <param name="includeColumnHeader">Whether the header column values are written.</param>
		private void ToExcel(Array[] sourceDataArrays, bool includeMilliseconds, bool includeColumnHeader) {
			if (sourceDataArrays == null || !sourceDataArrays.Any())
				return;

			var workbook = new ClosedXML.Excel.XLWorkbook();
			var worksheet = workbook.Worksheets.Add(defaultWorksheetName);

			var totalTripCount = gridView.DataRowCount;

			// Unlike the trip export, the header depth is kept as is here and the first data row
			// is computed on the next line.
			var headerRowCount = AddBandedHeaderRow(sourceDataArrays, worksheet, gridView.Bands, totalTripCount);

			var valueRowIndex = headerRowCount + 1;

			if (includeMilliseconds) {
				for (var i = 0; i < totalTripCount; i++) {
					// j is post-incremented, so each read uses visible column j and the write uses
					// the 1-based worksheet column j + 1: visible 0 goes to column 1, visible 1 to
					// column 2, visible 2 to column 3.
					var j = 0;

					var text = getCellText(gridView.VisibleColumns[j++], i, aga2Obj);
					worksheet.Cell(valueRowIndex + i, j).DataType = ClosedXML.Excel.XLDataType.Text;
					worksheet.Cell(valueRowIndex + i, j).Value = @"" + text + @"";

					text = getCellText(gridView.VisibleColumns[j++], i, aga2Obj);
					// The cell gets a time-with-milliseconds display format, while the value
					// assigned is the grid's text.
					worksheet.Cell(valueRowIndex + i, j).Style.NumberFormat.Format = @"HH:mm:ss.fff";
					worksheet.Cell(valueRowIndex + i, j).Value = text;

					text = getCellText(gridView.VisibleColumns[j++], i, aga2Obj);
					worksheet.Cell(valueRowIndex + i, j).Style.NumberFormat.Format = @"HH:mm:ss.fff";
					worksheet.Cell(valueRowIndex + i, j).Value = text;
				}
			}

			if (includeColumnHeader) {
				// When the three time columns were written, the next visible column (3) goes to
				// worksheet column 4; otherwise visible column 0 goes to column 1.
				var headerColumnIndex = includeMilliseconds ? 3 : 0;
				// Starts at the same row as valueRowIndex and moves down one row per data row.
				var colHeaderRow = headerRowCount + 1;

				for (var i = 0; i < totalTripCount; i++) {
					var headerCellText = getCellText(gridView.VisibleColumns[headerColumnIndex], i, aga2Obj);
					worksheet.Cell(colHeaderRow, headerColumnIndex + 1).Value = headerCellText;
					colHeaderRow++;
				}
			}

			var fileName = GetNewTemporaryExcelFileName();
			workbook.SaveAs(fileName);
			OpenTemporaryFile(fileName);
		}

		/// <summary>
		/// Adds the band header rows and styles the data and total areas.
		/// </summary>
		/// <param name="dataArrays">The data arrays.</param>
		/// <param name="worksheet">The worksheet.</param>
		/// <param name="bands">The bands.</param>
		/// <param name="rowCount">The number of data rows.</param>
		/// <returns>The number of header rows.</returns>
		private int AddBandedHeaderRow(
			IList<Array> dataArrays,
			IXLWorksheet worksheet, GridBandCollection bands, int rowCount) {
			var maxDepth = CalcGridBandDepth(bands);

			// The returned column is used as the right edge of every range styled below.
			var lastColumn = AddColumnHeader(dataArrays, worksheet, bands, 1, 1, maxDepth);

			// Data occupies rows maxDepth + 1 to lastRow. With depth 2 and 10 rows, headers are
			// rows 1–2, data rows 3–12 and the total row is 13.
			var lastRow = maxDepth + rowCount;

			// The range starts at the last header row, so every data row gets a hairline bottom
			// border and thin side borders.
			var range = worksheet.Range(maxDepth, 1, lastRow, lastColumn);
			range.Style.Border.BottomBorder = ClosedXML.Excel.XLBorderStyleValues.Hair;
			range.Style.Border.LeftBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
			range.Style.Border.RightBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;

			// The last data row gets a thin bottom border instead of the hairline.
			worksheet.Range(lastRow, 1, lastRow, lastColumn).Style.Border.BottomBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;

			var row = worksheet.Range(1, 1, maxDepth, lastColumn);
			row.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Center;
			row.Style.Alignment.Vertical = ClosedXML.Excel.XLAlignmentVerticalValues.Center;
			row.Style.Border.TopBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
			row.Style.Border.BottomBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
			row.Style.Border.LeftBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
			row.Style.Border.RightBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
			row.Style.Fill.BackgroundColor = ClosedXML.Excel.XLColor.LightGray;
			row.Style.Font.Bold = true;

			// The row right after the data is styled like the header; AddGridBandCells writes each
			// column's total formula into it.
			var totalRow = lastRow + 1;
			var r = worksheet.Range(totalRow, 1, totalRow, lastColumn);
			r.Style.Border.TopBorder = defaultBorderValue;
			r.Style.Border.BottomBorder = defaultBorderValue;
			r.Style.Border.LeftBorder = defaultBorderValue;
			r.Style.Border.RightBorder = defaultBorderValue;
			r.Style.Fill.BackgroundColor = ClosedXML.Excel.XLColor.LightGray;
			r.Style.Font.Bold = true;

			return maxDepth;
		}

		/// <summary>
		/// Calculates the depth of the grid bands in total.
		/// </summary>
		private static int CalcGridBandDepth(GridBandCollection bands) {
			var childCount = bands.Count;
			var depth = 0;

			for (var i = 0; i < childCount; i++) {
				var cb = bands[i];

				depth = Math.Max(depth, CalcGridBandDepth(cb.Children) + 1);
			}
			return depth;
		}

		/// <summary>
		/// Adds the data cells of a grid column to the worksheet.
		/// </summary>
		/// <param name="dataArrays">The associated arrays of data.</param>
		/// <param name="worksheet">The worksheet.</param>
		/// <param name="column">The grid column.</param>
		/// <param name="rowIndex">The row after which the data starts.</param>
		/// <returns>The width of the column.</returns>
		private double AddGridBandCells(
			IList<Array> dataArrays,
			IXLWorksheet worksheet, GridColumn column, int rowIndex) {
			// VisibleIndex is zero-based and worksheet columns are one-based, so visible column 0
			// maps to column A.
			var visibleColumn = column.VisibleIndex + 1;
			var column1 = worksheet.Column(visibleColumn);

			// The parameter info comes either from a TagObject's devPrmInfo or from a DevPrmInfo
			// stored directly as the tag.
			var tag = column.Tag as TagObject;
			var devPrmInfo = tag == null ? column.Tag as DevPrmInfo : tag.devPrmInfo;
			// Columns without parameter info only get their width; no data or total cell is
			// written.
			if (devPrmInfo == null) {
				column1.Width = column.Width / 6.5;
				return column1.Width;
			}

			// Data starts on the row right after rowIndex, the last header row.
			var startingStyleCell = rowIndex + 1;
			var middleCell = startingStyleCell;

			// creationIndex selects the source array for this column.
			var dataArray = dataArrays[devPrmInfo.creationIndex];

			// The grid's data source decides how a row maps into dataArray: StatusStage entries
			// use absIndex, an int[] holds source indices, and any other array maps row i to
			// element i. Other data sources write no data cells.
			if (!(gridView.DataSource is AGInterfaces.StatusStage[] stationStages)) {
				switch (gridView.DataSource) {
					case int[] stationIndices: {
						for (var i = 0; i < stationIndices.Length; i++) {
							var valueR = dataArray.GetValue(stationIndices[i]);
							var cell = column1.Cell(middleCell);
							AddCell(cell, valueR, devPrmInfo, i, column);

							middleCell++;
						}

						break;
					}

					default: {
						if (gridView.DataSource is Array arrayData) {
							for (var i = 0; i < arrayData.Length; i++) {
								var value = dataArray.GetValue(i);
								var cell = column1.Cell(middleCell);
								AddCell(cell, value, devPrmInfo, i, column);
								middleCell++;
							}
						}

						break;
					}
				}
			}
			else
				for (var i = 0; i < stationStages.Length; i++) {
					var stationStage = stationStages[i];
					var cell = column1.Cell(middleCell);
					var value = dataArray.GetValue(stationStage.absIndex);
					AddCell(cell, value, devPrmInfo, i, column);
					middleCell++;
				}

			// endingStyleCell is the last written data row; middleCell now points at the total
			// row.
			var endingStyleCell = middleCell - 1;

			var addValueType = devPrmInfo.addValueType;
			var totalCell = column1.Cell(middleCell);
			var hasSpecialCell = true;
			// The range string already carries the closing parenthesis, so "SUM(" + totalRange
			// gives a complete formula such as SUM(B3:B12).
			var totalRange = string.Format("{0}:{1})", column1.Cell(startingStyleCell).Address, column1.Cell(endingStyleCell).Address);
			switch (addValueType) {
				case AddValueType.column:
					// Column and row totals just reference the first or the last data cell.
					totalCell.FormulaA1 = column1.Cell(startingStyleCell).Address.ToString();
					break;
				case AddValueType.row:
					totalCell.FormulaA1 = column1.Cell(endingStyleCell).Address.ToString();
					break;
				case AddValueType.rowAndColumn:
					totalCell.FormulaA1 = "MAX(" + totalRange;
					break;
				case AddValueType.none:
					switch (devPrmInfo.totalValueType) {
						case TotalValueType.averageByColumn:
							totalCell.FormulaA1 = column1.Cell(startingStyleCell).Address.ToString();
							break;
						case TotalValueType.averageByRow:
							totalCell.FormulaA1 = column1.Cell(endingStyleCell).Address.ToString();
							break;
						case TotalValueType.averageByAll:
							totalCell.FormulaA1 = "AVERAGE(" + totalRange;
							break;
						case TotalValueType.sumByAll:
							totalCell.FormulaA1 = "SUM(" + totalRange;
							break;
						case TotalValueType.countByAll:
							totalCell.FormulaA1 = "COUNT(" + totalRange;
							break;
						case TotalValueType.maxByAll:
							totalCell.FormulaA1 = "MAX(" + totalRange;
							break;
						case TotalValueType.none:
							// Without a total type the total cell keeps no formula and, through
							// hasSpecialCell, gets no type or format either.
							totalCell.FormulaA1 = null;
							hasSpecialCell = false;
							break;
					}

					break;
			}

			if (hasSpecialCell)
				AddCell(totalCell, null, devPrmInfo);

			// Alignment covers the data cells and the total cell.
			var styleCell = column1.Cells(startingStyleCell, middleCell);
			ApplyHAlignment(devPrmInfo, styleCell);
			// Same width scaling as for columns without parameter info.
			column1.Width = column.Width / 6.5;
			return column1.Width;
		}

		/// <summary>
		/// Adds the cell.
		/// </summary>
		private void AddCell(IXLCell worksheet, object value, DevPrmInfo devPrmInfo, int index = 0, GridColumn column = null) {
			var addValueType = devPrmInfo.addValueType;
			#region Add Cell

			var returnTypeEffective = devPrmInfo.returnType;
			switch (addValueType) {
				case AddValueType.rowAndColumn:
					// For row-and-column totals the return type is remapped through
					// arithmReturnTypes, indexed by the enum's integer value.
					returnTypeEffective = DevPrmInfo.arithmReturnTypes[(int)returnTypeEffective];
					break;
			}

			// A format starting with "[" (except for TimeSpan values) writes the grid's display
			// text instead of the raw value; without a column the cell only becomes text.
			if (returnTypeEffective != ReturnType.TimeSpan_ && !string.IsNullOrEmpty(devPrmInfo.format))
				if (devPrmInfo.format.StartsWith(@"["))
				{
					worksheet.DataType = ClosedXML.Excel.XLDataType.Text;
					if (column != null)
						worksheet.Value = getCellText(column, index, aga2Obj);
					return;
				}
			switch (returnTypeEffective) {
				case ReturnType.byte_:
					// Numeric cases set type and format before the null check, so a total cell
					// given null is still formatted as a number.
					worksheet.DataType = ClosedXML.Excel.XLDataType.Number;
					worksheet.Style.NumberFormat.Format = getExcelCellFormat(devPrmInfo.format);
					if (value == null)
						return;
					worksheet.Value = (byte)value;
					break;
				case ReturnType.int_:
					worksheet.DataType = ClosedXML.Excel.XLDataType.Number;
					worksheet.Style.NumberFormat.Format = getExcelCellFormat(devPrmInfo.format);
					if (value == null)
						return;
					worksheet.Value = (int)value;
					break;
				case ReturnType.long_:
					worksheet.DataType = ClosedXML.Excel.XLDataType.Number;
					worksheet.Style.NumberFormat.Format = getExcelCellFormat(devPrmInfo.format);
					if (value == null)
						return;
					worksheet.Value = (long)value;
					break;
				case ReturnType.double_:
					worksheet.DataType = ClosedXML.Excel.XLDataType.Number;
					worksheet.Style.NumberFormat.Format = getExcelCellFormat(devPrmInfo.format);
					if (value == null)
						return;

					double a = (double)value;
					// NaN and infinite values clear the cell.
					if (double.IsNaN(a) || double.IsInfinity(a))
						worksheet.Value = null;
					else
						worksheet.Value = a;
					break;
				case ReturnType.bool_:
					worksheet.DataType = ClosedXML.Excel.XLDataType.Boolean;
					if (value == null)
						return;
					worksheet.Value = (bool)value;
					break;
				case ReturnType.DateTime_:
					worksheet.DataType = ClosedXML.Excel.XLDataType.DateTime;
					worksheet.Style.DateFormat.Format = string.IsNullOrWhiteSpace(devPrmInfo.format) ? @"DD/MM/YY h:m:s" : devPrmInfo.format;
					if (value == null)
						return;
					var dataTime1 = (DateTime)value;
					// DateTime.MinValue is treated as no value and leaves the cell empty.
					if (dataTime1 == DateTime.MinValue)
						return;
					worksheet.Value = dataTime1;
					break;
				case ReturnType.TimeSpan_:
					// Unlike the other cases, the value is assigned before the data type and
					// format are set.
					if (value != null)
						worksheet.Value = (TimeSpan)value;

					worksheet.DataType = ClosedXML.Excel.XLDataType.TimeSpan;
					worksheet.Style.DateFormat.Format = @"hh:mm:ss.SSS";

					break;
				case ReturnType.string_:
					worksheet.DataType = ClosedXML.Excel.XLDataType.Text;
					if (value == null)
						return;

					worksheet.Value = value;
					break;
				default:
					// Unlisted return types fall back to the grid's display text.
					worksheet.DataType = ClosedXML.Excel.XLDataType.Text;
					if (column != null)
						worksheet.Value = getCellText(column, index, aga2Obj);
					break;
			}
			#endregion
		}

		/// <summary>
		/// Applies the horizontal-alignment.
		/// </summary>
		private static void ApplyHAlignment(DevPrmInfo device, IXLCells styleCell) {
				switch (device.hAlignment) {
					case HAlignment.left:
						styleCell.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Left;
						return;
					case HAlignment.center:
						styleCell.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Center;
						return;
					case HAlignment.right:
						styleCell.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Right;
						return;
					case HAlignment.unset:
						// For unset alignment, image names are centred, while strings, byte arrays
						// and formats wrapped in square brackets go left. Everything else goes
						// right; && binds tighter than ||, so the bracket test is one alternative.
						styleCell.Style.Alignment.Horizontal = device.returnType == ReturnType.ImageName
								? ClosedXML.Excel.XLAlignmentHorizontalValues.Center
								: device.returnType == ReturnType.string_ || device.returnType == ReturnType.byteArray ||
								  !string.IsNullOrEmpty(device.format) &&
								  device.format.First() == '[' && device.format.Last() == ']'
									? ClosedXML.Excel.XLAlignmentHorizontalValues.Left
									: ClosedXML.Excel.XLAlignmentHorizontalValues.Right;
						break;
				}
		}

		/// <summary>
		/// Converts .NET numeric format strings to Excel number formats: "N2" gives "0.00", "N0"
		/// gives "0" and "F3" gives ".000". A null format gives an empty string, other formats pass
		/// through, and a bare "F" or "N" with no digit count is returned unchanged because
		/// TryParse fails.
		/// </summary>
		private static string getExcelCellFormat(string format) {
			string formatSeg;
			var result = string.Empty;

			if (format == null)
				return result;

			if (format.StartsWith("n", true, System.Globalization.CultureInfo.InvariantCulture)) {
				result += @"0";
				// TrimStart removes every leading n or N, not just one.
				formatSeg = format.TrimStart('n', 'N');
			}
			else if (format.StartsWith("F", true, System.Globalization.CultureInfo.InvariantCulture))
				formatSeg = format.TrimStart('f', 'F');
			else
				return format;

			if (!int.TryParse(formatSeg, out var length))
				return format;

			if (length > 0) result += @"." + new string('0', length);
			return result;
		}

		/// <summary>
		/// Gets the name of the new temporary excel file.
		/// </summary>
		/// <returns>The new temporary excel file name.</returns>
		private static string GetNewTemporaryExcelFileName() {
			// The name is the local time to the second in the user's temp folder.
			return Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(@"yyyy-MM-dd-hh-mm-ss") + @".xlsx");
		}

		private static void OpenTemporaryFile(string tempFile) {
			try {
				// Starting the file path hands it to the program associated with .xlsx.
				Process.Start(tempFile);
			}
			catch (Exception) {
				// If that fails, an "Open with" command is built from the system folder's
				// rundll32.exe and passed to Explorer.
				var roomForTheShellToOpen = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"rundll32.exe");
				roomForTheShellToOpen = roomForTheShellToOpen + @" shell32.dll,OpenAs_RunDLL " + tempFile;

				// Where no program can be asked to open it, the written file stays as it is: the
				// export itself did not fail.
				try { Process.Start(@"Explorer", roomForTheShellToOpen); } catch (Exception) { }
			}
		}
	}
}
