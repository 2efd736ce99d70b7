// Stand-in for DevExpress (BarCanDockStyle): the sides a bar may be docked to.
namespace DevExpress.XtraBars
{
    [System.Flags]
    public enum BarCanDockStyle
    {
        None = 0,
        Floating = 1,
        Left = 2,
        Top = 4,
        Right = 8,
        Bottom = 16,
        Standalone = 32,
        All = Floating | Left | Top | Right | Bottom | Standalone
    }
}
