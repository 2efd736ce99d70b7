// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>How far a progress bar is filled: Percent runs from 0 to 1.</summary>
    public class ProgressInfo
    {
        public float Percent { get; set; }
    }
}
