// Stand-in for DevExpress (WinExplorerViewOptionsViewStyles): the options of each view style.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsViewStyles
    {
        public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions();
    }
}
