// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>How the grid copies rows to the clipboard.</summary>
    public class GridOptionsClipboard
    {
        public DevExpress.Utils.DefaultBoolean AllowCopy { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public DevExpress.Utils.DefaultBoolean CopyColumnHeaders { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
    }
}
