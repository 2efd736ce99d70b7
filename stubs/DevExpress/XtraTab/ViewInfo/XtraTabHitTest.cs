// Stand-in for DevExpress.XtraTab.ViewInfo.XtraTabHitTest: what part of a tab control a point is over.
namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest
    {
        None,
        PageHeader,
        PageClient
    }
}
