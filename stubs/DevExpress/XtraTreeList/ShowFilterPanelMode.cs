// Stand-in for DevExpress (ShowFilterPanelMode): when the filter panel shows.
namespace DevExpress.XtraTreeList
{
    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }
}
