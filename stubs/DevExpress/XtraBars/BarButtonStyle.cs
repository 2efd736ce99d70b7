// Stand-in for DevExpress (BarButtonStyle): how a bar button behaves.
namespace DevExpress.XtraBars
{
    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown,
        CheckDropDown
    }
}
