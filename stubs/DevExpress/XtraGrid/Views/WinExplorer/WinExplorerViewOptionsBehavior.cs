// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsBehavior
    {
        public bool EnableSmoothScrolling { get; set; } = true;
    }
}
