/*
 * Extension methods for DevExpress printable links: two fill the page header and footer areas
 * while a link builds them, and Export writes the link's document to a file of the chosen kind and
 * then opens it. The header and footer helpers share two static fonts and set one on the graphics
 * before each block is drawn.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace AGInterfaces ; 

public static class PrintableComponentLinkExtenders
{
    private static readonly Font ExportHeaderFont = new("Tahoma", 14, FontStyle.Bold);
    private static readonly Font ExportFooterFont = new("Tahoma", 8);
    
    public static void SetMarginalHeaderArea(this PrintableComponentLink sender, CreateAreaEventArgs e, string header, string filter = null)
    {
        e.Graph.StringFormat = new BrickStringFormat(StringAlignment.Center);
        e.Graph.Font = ExportHeaderFont;
        // The header band spans the full page width and is the header font's height plus 5 units
        // tall, and the filter line below reuses this width.
        var r = new RectangleF(0, 0, e.Graph.ClientPageSize.Width, e.Graph.Font.Height + 5);
        e.Graph.DrawString(header, Color.Black, r, BorderSide.None).HorzAlignment = HorzAlignment.Center;

        // With no filter text, or only whitespace, only the centred header is drawn.
        if (string.IsNullOrWhiteSpace(filter))
            return;

        e.Graph.StringFormat = new BrickStringFormat(StringAlignment.Far);
        e.Graph.Font = ExportFooterFont;
        // The filter band starts where the header band ends; e.g. with a 28-unit header band and
        // an 11-unit footer font, it starts at 28, is 39 tall and is drawn right-aligned.
        r = new RectangleF(0, r.Height, r.Width, r.Height + e.Graph.Font.Height);
        e.Graph.DrawString(filter, Color.Black, r, BorderSide.None).HorzAlignment = HorzAlignment.Far;
    }

    public static void SetMarginalFooterArea(this PrintableComponentLink sender, CreateAreaEventArgs e, string format)
    {
        e.Graph.Font = ExportFooterFont;
        e.Graph.BackColor = Color.Transparent;

        var r = new RectangleF(0, 0, 0, e.Graph.Font.Height);
        // Page numbers use the given format with PageInfo.NumberOfTotal and sit at the right,
        // while the date and time sit at the left; both rectangles start zero-wide and AutoWidth
        // sizes them to their text.
        var brickPageNumbering = e.Graph.DrawPageInfo(PageInfo.NumberOfTotal, format, Color.Black, r, BorderSide.None);
        brickPageNumbering.Alignment = BrickAlignment.Far;
        brickPageNumbering.AutoWidth = true;

        var brickPageDateTime = e.Graph.DrawPageInfo(PageInfo.DateTime, "", Color.Black, r, BorderSide.None);
        brickPageDateTime.Alignment = BrickAlignment.Near;
        brickPageDateTime.AutoWidth = true;
    }
    
    public static void Export(this PrintableComponentLink link, Extension ext, string fileName, IWin32Window owner)
    {
        switch (ext)
        {
            case Extension.excel:
                // The extension is appended with no separator, so a name passed as "report."
                // becomes "report.xlsx".
                link.ExportToXlsx(fileName += "xlsx");
                break;
            case Extension.csv:
                link.ExportToCsv(fileName += "csv");
                break;
            case Extension.html:
                link.ExportToHtml(fileName += "html");
                break;
            case Extension.mht:
                link.ExportToMht(fileName += "mht");
                break;
            case Extension.pdf:
                link.ExportToPdf(fileName += "pdf");
                break;
            case Extension.png:
                link.ExportToImage(fileName += "png", new ImageExportOptions(ImageFormat.Png));
                break;
            case Extension.rtf:
                link.ExportToRtf(fileName += "rtf");
                break;
            case Extension.preview:
                link.ShowPreviewDialog(owner);
                break;
        }

        // Preview writes no file, so there is nothing to open.
        if (ext == Extension.preview) return;
        try
        {
            Process.Start(fileName);                                            
        }
        catch                                                                   
        {                                                                       
            // If opening fails, shell32's OpenAs_RunDLL is run through rundll32 so the user can
            // choose a program for the file.
            var str = string.Format("{0}\\\\shell32.dll, OpenAs_RunDLL {1}",   
                Environment.GetFolderPath(Environment.SpecialFolder.System), fileName);
            Process.Start("rundll32.exe", str);                                
        }
    }
}
