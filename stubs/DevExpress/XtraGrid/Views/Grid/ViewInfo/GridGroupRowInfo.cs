// Stand-in for DevExpress (a plain replacement over Windows Forms): a group row, where it stands and the text it shows.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridGroupRowInfo : GridRowInfo
    {
        public GridGroupRowInfo()
        {
        }

        public GridGroupRowInfo(int rowHandle, Rectangle bounds) : base(rowHandle, bounds)
        {
        }

        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        public string GroupValueText { get; set; }
        public string GroupText { get; set; }
        /// <summary>The value the row groups by.</summary>
        public object EditValue { get; set; }
    }
}
