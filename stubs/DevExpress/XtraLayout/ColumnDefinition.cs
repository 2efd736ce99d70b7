// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>One column of a table-layout group.</summary>
    public class ColumnDefinition
    {
        public double Width { get; set; } = 100;
    }
}
