// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>What a footer cell shows (the text a custom draw handler sets).</summary>
    public class FooterCellInfoArgs
    {
        public string DisplayText { get; set; }

        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }

        /// <summary>The summary value the cell shows.</summary>
        public object Value { get; set; }
    }
}
