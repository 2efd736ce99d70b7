namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>How a coordinate of the device's track came through filtering: kept as good, or kept after filtering.</summary>
    public enum CrdFiltration
    {
        Good,
        Filtrated
    }
}
