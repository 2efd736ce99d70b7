// Stand-in for DevExpress (WinExplorerViewCustomDrawItemEventHandler): handler of CustomDrawItem.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public delegate void WinExplorerViewCustomDrawItemEventHandler(object sender, WinExplorerViewCustomDrawItemEventArgs e);
}
