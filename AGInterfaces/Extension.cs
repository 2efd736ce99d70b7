namespace AGInterfaces
{
    /// <summary>
    /// Format a printable view is exported to (preview shows it instead).
    /// </summary>
    public enum Extension
    {
        excel,
        csv,
        html,
        mht,
        pdf,
        png,
        rtf,
        preview,
        Pdf,
        Csv,
        Rtf,
        Html,
        Xls,
        Xlsx,
        Excel,
        XLS,
        PDF,
        Mht,
        Text,
        TXT,
        RTF,
        CSV,
        XLSX,
        Txt,
        HTML,
        HTM,
        BMP,
        Qvp,
        Ascii,
        HtmlMhtml,
        Xml,
        Png,
        Print,
        Image,
        xml,
        xls,
        dll,
        doc,
        xlsx,
        DOCX,
        Docx
    }
}
