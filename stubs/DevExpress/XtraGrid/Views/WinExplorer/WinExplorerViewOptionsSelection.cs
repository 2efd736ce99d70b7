// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsSelection
    {
        public bool AllowMarqueeSelection { get; set; }
        public IconItemSelectionMode ItemSelectionMode { get; set; }
        public bool MultiSelect { get; set; }
    }
}
