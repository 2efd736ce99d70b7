// Stand-in for DevExpress (WinExplorerViewOptionsViewStyles): the options of each view style.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsViewStyles
    {
        public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions ExtraLarge { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions Large { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions Small { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions Tiles { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions List { get; } = new WinExplorerViewStyleOptions();
        public WinExplorerViewStyleOptions Content { get; } = new WinExplorerViewStyleOptions();
    }
}
