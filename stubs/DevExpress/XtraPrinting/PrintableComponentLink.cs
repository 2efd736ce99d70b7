// Stand-in for DevExpress (PrintableComponentLink): makes a one-page document of a component (header, rows of a grid or list, footer)
// and writes it to csv, html, mht, rtf, pdf, xlsx or a picture, or shows it in a preview window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public class PrintableComponentLink : LinkBase
    {
        private readonly List<Brick> headerBricks = new List<Brick>();
        private readonly List<Brick> footerBricks = new List<Brick>();
        private List<string[]> rows = new List<string[]>();

        public PrintableComponentLink()
        {
        }

        public PrintableComponentLink(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        public PrintingSystem PrintingSystem { get; set; }
        public object Component { get; set; }

        public event CreateAreaEventHandler CreateMarginalHeaderArea;
        public event CreateAreaEventHandler CreateMarginalFooterArea;

        /// <summary>Page size in hundredths of an inch, turned for landscape.</summary>
        private SizeF PageSize
        {
            get
            {
                var size = PaperKind == PaperKind.Letter ? new SizeF(850, 1100) : new SizeF(827, 1169);
                return Landscape ? new SizeF(size.Height, size.Width) : size;
            }
        }

        private SizeF ClientPageSize => new SizeF(PageSize.Width - Margins.Left - Margins.Right, PageSize.Height - Margins.Top - Margins.Bottom);

        /// <summary>Builds the document: header and footer from the event handlers, rows from the component.</summary>
        public void CreateDocument()
        {
            headerBricks.Clear();
            footerBricks.Clear();
            var header = new BrickGraphics(ClientPageSize);
            CreateMarginalHeaderArea?.Invoke(this, new CreateAreaEventArgs(header));
            headerBricks.AddRange(header.Bricks);
            var footer = new BrickGraphics(ClientPageSize);
            CreateMarginalFooterArea?.Invoke(this, new CreateAreaEventArgs(footer));
            footerBricks.AddRange(footer.Bricks);
            rows = GetRows(Component);
        }

        private void EnsureDocument()
        {
            if (headerBricks.Count == 0 && footerBricks.Count == 0 && rows.Count == 0)
                CreateDocument();
        }

        private static string BrickText(Brick brick)
        {
            var pageInfo = brick as PageInfoBrick;
            return pageInfo != null ? pageInfo.GetText(1, 1, DateTime.Now) : brick.Text;
        }

        /// <summary>All lines of the document: header texts, the rows, footer texts.</summary>
        private IEnumerable<string[]> Lines()
        {
            EnsureDocument();
            foreach (var brick in headerBricks) yield return new[] { BrickText(brick) };
            foreach (var row in rows) yield return row;
            foreach (var brick in footerBricks) yield return new[] { BrickText(brick) };
        }

        private static List<string[]> GetRows(object component)
        {
            var result = new List<string[]>();
            var grid = component as DataGridView ?? (component as DevExpress.XtraGrid.GridControl)?.Table;
            if (grid != null)
            {
                result.Add(grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray());
                foreach (DataGridViewRow row in grid.Rows)
                    if (!row.IsNewRow)
                        result.Add(row.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => Convert.ToString(c.FormattedValue)).ToArray());
                return result;
            }
            var list = component as ListView;
            if (list != null)
            {
                result.Add(list.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
                foreach (ListViewItem item in list.Items)
                    result.Add(item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
                return result;
            }
            var control = component as Control;
            if (control != null && !string.IsNullOrEmpty(control.Text))
                result.Add(new[] { control.Text });
            return result;
        }

        private static string CsvField(string text)
        {
            text = text ?? string.Empty;
            return text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }

        public void ExportToCsv(string fileName)
        {
            File.WriteAllLines(fileName, Lines().Select(line => string.Join(",", line.Select(CsvField))), Encoding.UTF8);
        }

        private string Html()
        {
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table>");
            foreach (var line in Lines())
                sb.Append("<tr>").Append(string.Concat(line.Select(cell => "<td>" + WebUtility.HtmlEncode(cell) + "</td>"))).Append("</tr>");
            return sb.Append("</table></body></html>").ToString();
        }

        public void ExportToHtml(string fileName)
        {
            File.WriteAllText(fileName, Html(), Encoding.UTF8);
        }

        public void ExportToMht(string fileName)
        {
            var body = Convert.ToBase64String(Encoding.UTF8.GetBytes(Html()), Base64FormattingOptions.InsertLineBreaks);
            File.WriteAllText(fileName, "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"part\"\r\n\r\n--part\r\n"
                + "Content-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: base64\r\n\r\n" + body + "\r\n--part--\r\n", Encoding.ASCII);
        }

        private static string RtfText(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c > 127) sb.Append("\\u").Append((int)(short)c).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public void ExportToRtf(string fileName)
        {
            var sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Tahoma;}}\\f0\\fs20 ");
            foreach (var line in Lines())
                sb.Append(RtfText(string.Join("\t", line))).Append("\\par ");
            File.WriteAllText(fileName, sb.Append('}').ToString(), Encoding.ASCII);
        }

        /// <summary>One PDF page of Helvetica text lines (characters outside Latin-1 become '?').</summary>
        public void ExportToPdf(string fileName)
        {
            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            var content = new StringBuilder("BT /F1 10 Tf 12 TL 36 " + (int)(PageSize.Height * 0.72 - 36) + " Td\n");
            foreach (var line in Lines())
            {
                var text = string.Join("  ", line).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                content.Append('(').Append(text).Append(") Tj T*\n");
            }
            content.Append("ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + (int)(PageSize.Width * 0.72) + " " + (int)(PageSize.Height * 0.72) + "] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            using (var stream = new MemoryStream())
            {
                var offsets = new List<long>();
                Action<string> write = s => { var bytes = latin1.GetBytes(s); stream.Write(bytes, 0, bytes.Length); };
                write("%PDF-1.4\n");
                for (int i = 0; i < objects.Length; i++)
                {
                    offsets.Add(stream.Position);
                    write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = stream.Position;
                write("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
                foreach (var offset in offsets) write(offset.ToString("D10") + " 00000 n \n");
                write("trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(fileName, stream.ToArray());
            }
        }

        /// <summary>A workbook of one sheet holding the lines as text cells.</summary>
        public void ExportToXlsx(string fileName)
        {
            var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            int r = 0;
            foreach (var line in Lines())
            {
                r++;
                sheet.Append("<row r=\"").Append(r).Append("\">");
                foreach (var cell in line)
                    sheet.Append("<c t=\"inlineStr\"><is><t>").Append(WebUtility.HtmlEncode(cell ?? string.Empty)).Append("</t></is></c>");
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = sheet.ToString()
            };
            using (var file = File.Create(fileName))
            using (var zip = new ZipArchive(file, ZipArchiveMode.Create))
            {
                foreach (var part in parts)
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
                        writer.Write(part.Value);
            }
        }

        /// <summary>The page drawn as a picture: header, the component as it looks on screen (or its rows), footer.</summary>
        public Bitmap CreatePageImage()
        {
            EnsureDocument();
            var size = Size.Round(PageSize);
            var bitmap = new Bitmap(size.Width, size.Height);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                float y = Margins.Top;
                foreach (var brick in headerBricks.OfType<TextBrick>())
                {
                    g.DrawString(BrickText(brick), brick.Font ?? SystemFonts.DefaultFont, Brushes.Black, Margins.Left + brick.Rect.X, y + brick.Rect.Y);
                }
                y += headerBricks.Count == 0 ? 0 : headerBricks.Max(b => b.Rect.Bottom) + 10;
                var control = Component as Control;
                if (control != null && control.Width > 0 && control.Height > 0)
                {
                    using (var image = new Bitmap(control.Width, control.Height))
                    {
                        control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
                        g.DrawImage(image, Margins.Left, y);
                    }
                }
                else
                {
                    foreach (var row in rows)
                    {
                        g.DrawString(string.Join("   ", row), SystemFonts.DefaultFont, Brushes.Black, Margins.Left, y);
                        y += SystemFonts.DefaultFont.Height;
                    }
                }
                float footerY = size.Height - Margins.Bottom;
                foreach (var brick in footerBricks.OfType<TextBrick>())
                    g.DrawString(BrickText(brick), brick.Font ?? SystemFonts.DefaultFont, Brushes.Black, Margins.Left + brick.Rect.X, footerY + brick.Rect.Y);
            }
            return bitmap;
        }

        public void ExportToImage(string fileName, ImageExportOptions options)
        {
            using (var bitmap = CreatePageImage())
                bitmap.Save(fileName, options?.Format ?? System.Drawing.Imaging.ImageFormat.Png);
        }

        public void ShowPreviewDialog(IWin32Window owner)
        {
            using (var bitmap = CreatePageImage())
            using (var form = new Form { Text = "Preview", Width = 900, Height = 700, StartPosition = FormStartPosition.CenterParent })
            using (var box = new PictureBox { Dock = DockStyle.Fill, Image = bitmap, SizeMode = PictureBoxSizeMode.Zoom })
            {
                form.Controls.Add(box);
                form.ShowDialog(owner);
            }
        }
    }
}
