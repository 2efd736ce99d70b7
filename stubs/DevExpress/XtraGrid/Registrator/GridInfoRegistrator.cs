// Stand-in for DevExpress.XtraGrid.Registrator.GridInfoRegistrator: makes the grid's plain GridView.
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Registrator
{
    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName => "GridView";

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }
    }
}
