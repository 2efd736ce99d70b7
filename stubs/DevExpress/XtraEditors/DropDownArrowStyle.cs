// Stand-in for DevExpress (DropDownArrowStyle): how a DropDownButton shows its arrow.
namespace DevExpress.XtraEditors
{
    public enum DropDownArrowStyle
    {
        Default,
        Show,
        SplitButton,
        Hide
    }
}
