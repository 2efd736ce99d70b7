// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>When a view shows a scroll bar.</summary>
    public enum ScrollVisibility
    {
        Never,
        Always,
        Auto
    }
}
