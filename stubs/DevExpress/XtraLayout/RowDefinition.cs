// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>One row of a table-layout group.</summary>
    public class RowDefinition
    {
        public double Height { get; set; } = 100;
    }
}
