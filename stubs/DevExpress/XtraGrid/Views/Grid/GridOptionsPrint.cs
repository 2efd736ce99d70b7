// Stand-in for DevExpress (a plain replacement over Windows Forms): what a printed grid view shows.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsPrint
    {
        public bool PrintHeader { get; set; } = true;
    }
}
