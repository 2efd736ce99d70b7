// Stand-in for DevExpress (a plain replacement over Windows Forms): a shown row of a grid view and where it stands.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowInfo
    {
        public int RowHandle { get; set; }
        public Rectangle Bounds { get; set; }
    }
}
