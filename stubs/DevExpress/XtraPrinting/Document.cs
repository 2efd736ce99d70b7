// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraPrinting
{
    /// <summary>The document of a printing system: how many pages wide its content is fitted to (0: not fitted).</summary>
    public class Document
    {
        public int AutoFitToPagesWidth { get; set; }
    }
}
