// Stand-in for DevExpress.Utils.ToolTipIconSize: the size of a hint's icon (a plain WinForms tooltip here).
namespace DevExpress.Utils
{
    public enum ToolTipIconSize
    {
        Small,
        Large
    }
}
