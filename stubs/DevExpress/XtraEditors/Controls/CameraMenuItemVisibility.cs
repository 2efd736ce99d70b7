// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>When a picture editor's menu offers to take a picture with a camera.</summary>
    public enum CameraMenuItemVisibility
    {
        Auto,
        Always,
        Never
    }
}
