// Stand-in for DevExpress.XtraBars.BarDockStyle (DevExpress is not available here).
namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }
}
