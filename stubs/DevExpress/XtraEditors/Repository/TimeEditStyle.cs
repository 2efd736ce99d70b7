// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>How a time editor lets the user pick the time; the stand-in edits it as text either way.</summary>
    public enum TimeEditStyle
    {
        SpinButtons,
        TouchUI
    }
}
