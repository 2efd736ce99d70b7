// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>How a progress bar draws its filled part: one bar or separate blocks.</summary>
    public enum ProgressViewStyle
    {
        Solid,
        Broken
    }
}
