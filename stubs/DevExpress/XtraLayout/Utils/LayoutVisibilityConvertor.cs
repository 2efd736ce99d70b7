// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout.Utils
{
    public static class LayoutVisibilityConvertor
    {
        public static bool ToBoolean(LayoutVisibility visibility)
        {
            return visibility != LayoutVisibility.Never;
        }

        public static LayoutVisibility FromBoolean(bool visible)
        {
            return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
    }
}
