// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>The rows and columns of a group laid out as a table.</summary>
    public class OptionsTableLayoutGroup
    {
        public ColumnDefinitions ColumnDefinitions { get; } = new ColumnDefinitions();
        public RowDefinitions RowDefinitions { get; } = new RowDefinitions();
        public DevExpress.XtraLayout.Utils.LayoutOrientation LayoutOrientation { get; set; }
    }
}
