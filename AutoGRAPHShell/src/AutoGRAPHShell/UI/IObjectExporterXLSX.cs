namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// An exporter that can write the elements with their group hierarchy (asked for by the element window before exporting).
    /// </summary>
    public interface IObjectExporterXLSX
    {
        void SetFlagExportWithHierarchy(bool exportWithHierarchy);
    }
}
