// Stand-in for DevExpress (a plain replacement over Windows Forms): where a grid view's footer stands (empty: none shown).
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridFooterInfo
    {
        public Rectangle Bounds { get; set; }
    }
}
