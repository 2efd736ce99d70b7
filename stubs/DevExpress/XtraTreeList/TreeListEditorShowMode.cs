// Stand-in for DevExpress (TreeListEditorShowMode): when a cell editor opens.
namespace DevExpress.XtraTreeList
{
    public enum TreeListEditorShowMode
    {
        Default,
        MouseDown,
        MouseUp,
        Click,
        MouseDownFocused
    }
}
