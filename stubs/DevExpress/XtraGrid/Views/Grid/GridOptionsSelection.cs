// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool InvertSelection { get; set; }
        /// <summary>What a multiple selection selects: rows, or cells.</summary>
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
    }
}
