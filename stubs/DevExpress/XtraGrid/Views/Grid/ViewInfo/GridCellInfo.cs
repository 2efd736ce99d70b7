// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>A grid cell being drawn: the view info of the editor that draws it.</summary>
    public class GridCellInfo
    {
        public GridCellInfo(BaseEditViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public BaseEditViewInfo ViewInfo { get; }
    }
}
