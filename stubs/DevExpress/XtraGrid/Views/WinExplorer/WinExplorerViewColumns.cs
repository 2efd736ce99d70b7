// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    /// <summary>Which columns give an item's text, description and images.</summary>
    public class WinExplorerViewColumns
    {
        public GridColumn TextColumn { get; set; }
        public GridColumn DescriptionColumn { get; set; }
        public GridColumn ExtraLargeImageIndexColumn { get; set; }
        public GridColumn LargeImageIndexColumn { get; set; }
        public GridColumn MediumImageIndexColumn { get; set; }
        public GridColumn SmallImageIndexColumn { get; set; }
    }
}
