// Stand-in for DevExpress (WinExplorerViewOptionsView): the style a WinExplorer view draws its items in.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsView
    {
        public WinExplorerViewStyle Style { get; set; }
        public DevExpress.XtraGrid.WinExplorer.ItemHoverBordersShowMode ItemHoverBordersShowMode { get; set; }
        public bool ShowViewCaption { get; set; }
    }
}
