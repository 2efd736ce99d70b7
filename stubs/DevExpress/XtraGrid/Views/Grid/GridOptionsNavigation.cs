// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
        public bool UseAdvVertNavigation { get; set; } = true;
    }
}
