// Stand-in for DevExpress (WinExplorerViewStyle): how large the items of a WinExplorer view are drawn.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public enum WinExplorerViewStyle
    {
        Default,
        ExtraLarge,
        Large,
        Medium,
        Small,
        List,
        Tiles,
        Content
    }
}
