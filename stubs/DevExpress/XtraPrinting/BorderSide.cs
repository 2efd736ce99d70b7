// Stand-in for DevExpress (BorderSide): which sides of a brick get a border.
namespace DevExpress.XtraPrinting
{
    [System.Flags]
    public enum BorderSide
    {
        None = 0,
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        All = Left | Top | Right | Bottom
    }
}
