using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using ClosedXML.Excel;

namespace AutoGRAPHShell.Exporters
{
    /// <summary>
    /// Exports elements as an Excel workbook: a row per element with its name, group, serial number and identifier;
    /// with the hierarchy, the groups get rows too and each row is indented by its depth.
    /// </summary>
    public class XLSXExporter
    {
        protected readonly ElementType _elementType;

        protected readonly NLog.ILogger _logger;

        protected GlobalSettings _settings;

        protected ElementType _setupMode;

        protected bool _exportWithHierarchy;

        public XLSXExporter(ElementType elementType, NLog.ILogger logger)
        {
            _elementType = elementType;
            _logger = logger;
        }

        /// <summary>The elements as a workbook of one sheet (named sheetName, or by the kind of element when null).</summary>
        public byte[] Export(IEnumerable<GroupOrElementInfo> elements, string sheetName)
        {
            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add(sheetName ?? _elementType.ToString());
                string[] headers = { "Name", "Group", "Serial number", "Identifier" };
                for (int column = 0; column < headers.Length; column++)
                    sheet.Cell(1, column + 1).Value = headers[column];
                int row = 2;
                foreach (GroupOrElementInfo element in elements)
                    row = WriteRows(sheet, element, row, 0);
                using (MemoryStream stream = new MemoryStream())
                {
                    workbook.SaveAs(stream);
                    _logger?.Info("Exported {0} rows of {1}", row - 2, _elementType);
                    return stream.ToArray();
                }
            }
        }

        private int WriteRows(IXLWorksheet sheet, GroupOrElementInfo element, int row, int depth)
        {
            sheet.Cell(row, 1).Value = new string(' ', depth * 2) + element.Name;
            sheet.Cell(row, 2).Value = element.Parent?.Name ?? string.Empty;
            if (element.SerialNo.HasValue)
                sheet.Cell(row, 3).Value = element.SerialNo.Value;
            sheet.Cell(row, 4).Value = element.Identifier ?? string.Empty;
            row++;
            if (_exportWithHierarchy && element.Children != null)
                foreach (GroupOrElementInfo child in element.Children)
                    row = WriteRows(sheet, child, row, depth + 1);
            return row;
        }
    }
}
