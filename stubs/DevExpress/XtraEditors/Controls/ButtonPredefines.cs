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
        Right,
        SpinUp,
        SpinDown,
        Up,
        Down,
        /// <summary>A button of no look of its own (value as DevExpress gives it: code casts -2 to it).</summary>
        Separator = -2
    }
}
