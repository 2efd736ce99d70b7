// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// The ids of the grid's own strings (its menu items are tagged with them); the code names them by number only.
namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
    }
}
