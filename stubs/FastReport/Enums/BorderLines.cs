// Stand-in for FastReport (reporting engine): the lines of a border.
namespace FastReport
{
    [System.Flags]
    public enum BorderLines { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
}
