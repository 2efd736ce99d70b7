// Stand-in for DevExpress.XtraBars.BarItemVisibility (DevExpress is not available here).
namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }
}
