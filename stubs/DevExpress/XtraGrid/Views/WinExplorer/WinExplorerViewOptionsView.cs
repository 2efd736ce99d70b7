// Stand-in for DevExpress (WinExplorerViewOptionsView): the style a WinExplorer view draws its items in.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsView
    {
        public WinExplorerViewStyle Style { get; set; }
    }
}
