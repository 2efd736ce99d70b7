// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsDetail: how detail views are shown.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        public bool SmartDetailHeight { get; set; }
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;

        /// <summary>How detail views show under their master rows.</summary>
        public DetailMode DetailMode { get; set; } = DetailMode.Default;
    }
}
