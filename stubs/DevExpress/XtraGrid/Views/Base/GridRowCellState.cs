// Stand-in for DevExpress (a plain replacement over Windows Forms): the state a row or cell is painted in.
namespace DevExpress.XtraGrid.Views.Base
{
    [System.Flags]
    public enum GridRowCellState
    {
        Default = 0,
        Dirty = 1,
        Focused = 2,
        Selected = 4,
        Pressed = 8,
        GridFocused = 16
    }
}
