// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.WinExplorer
{
    public enum ItemHoverBordersShowMode
    {
        Default,
        Always,
        Never
    }
}
