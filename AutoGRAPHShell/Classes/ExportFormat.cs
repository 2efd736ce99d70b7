namespace AutoGRAPHShell
{
    /// <summary>
    /// Format elements are exported in. The exporter factory and the elements form name the same
    /// formats differently (AGE/AGEFormat, KML/KMLFormat, XLSX/ExcelFile); the names are joined here.
    /// </summary>
    public enum ExportFormat
    {
        AGE,
        XLSX,
        KML,
        TKS2,
        AGEFormat = AGE,
        ExcelFile = XLSX,
        KMLFormat = KML
    }
}
