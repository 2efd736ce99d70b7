// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
        /// <summary>Whether up and down move within a banded row's lines first.</summary>
        public bool UseAdvVertNavigation { get; set; }
    }
}
