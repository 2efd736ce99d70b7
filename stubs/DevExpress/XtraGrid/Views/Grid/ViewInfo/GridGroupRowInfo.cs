// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo (a plain replacement over Windows Forms):
// a group row of the grid as it is drawn (its handle and bounds).
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridGroupRowInfo : GridRowInfo
    {
        public GridGroupRowInfo(int rowHandle, Rectangle bounds) : base(rowHandle, bounds)
        {
        }
    }
}
