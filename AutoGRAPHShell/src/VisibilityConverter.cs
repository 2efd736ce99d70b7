/*
 * Maps a visibility flag to BarItemVisibility: true gives Always, false gives Never.
 */
using DevExpress.XtraBars;

internal static class VisibilityConverter
{
    public static BarItemVisibility ToVisibility(bool isVisible)
    {
        if (!isVisible)
        {
            return BarItemVisibility.Never;
        }
        return BarItemVisibility.Always;
    }
}
