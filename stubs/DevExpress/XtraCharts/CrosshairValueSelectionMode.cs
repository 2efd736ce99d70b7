// Stand-in for DevExpress XtraCharts (CrosshairValueSelectionMode): which points the crosshair picks.
namespace DevExpress.XtraCharts
{
    public enum CrosshairValueSelectionMode
    {
        Exact,
        Auto
    }
}
