// Stand-in for DevExpress (SplitPanelVisibility): which panels of a split container show.
namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility
    {
        Both,
        Panel1,
        Panel2
    }
}
