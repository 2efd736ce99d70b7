using DevExpress.XtraBars;
using System.Windows.Forms;

/// <summary>
/// Converts flags to bar item visibility values.
/// </summary>
internal static class BarVisibilityConverter
{
    public static BarItemVisibility ToBarItemVisibility(bool visible)
    {
        return visible == true ? BarItemVisibility.Always : BarItemVisibility.Never;
    }
}
