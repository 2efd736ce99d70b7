// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>What a printed or exported view holds.</summary>
    public class GridOptionsPrint
    {
        public bool PrintHeader { get; set; } = true;
    }
}
