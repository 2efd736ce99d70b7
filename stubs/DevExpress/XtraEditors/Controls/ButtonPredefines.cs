// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Ellipsis,
        Combo,
        Glyph,
        Close,
        Delete,
        Plus,
        Minus,
        OK,
        Clear,
        Search,
        DropDown,
        Undo,
        Left,
        Right
    }
}
