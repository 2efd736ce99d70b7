// Stand-in for DevExpress.XtraGrid.Views.Grid.DetailMode: how detail views show under their master rows.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DetailMode
    {
        Default,
        Classic,
        Embedded
    }
}
