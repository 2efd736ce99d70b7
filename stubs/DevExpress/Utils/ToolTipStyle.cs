// Stand-in for DevExpress.Utils.ToolTipStyle: the look of a hint (a plain WinForms tooltip here).
namespace DevExpress.Utils
{
    public enum ToolTipStyle
    {
        Default,
        WindowsXP,
        Windows7
    }
}
