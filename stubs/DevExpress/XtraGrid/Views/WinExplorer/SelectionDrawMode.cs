// Stand-in for DevExpress (SelectionDrawMode): how a selected item of a WinExplorer view is marked.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public enum SelectionDrawMode
    {
        Default,
        AroundItem,
        AroundImage,
        ItemBounds
    }
}
