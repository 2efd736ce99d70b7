// Stand-in for DevExpress (SplitCollapsePanel): which panel of a split container collapses.
namespace DevExpress.XtraEditors
{
    public enum SplitCollapsePanel
    {
        None,
        Panel1,
        Panel2
    }
}
