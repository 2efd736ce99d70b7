// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraBars
{
    /// <summary>How a check item shows its checked state.</summary>
    public enum BarCheckStyles
    {
        Standard,
        Radio
    }
}
