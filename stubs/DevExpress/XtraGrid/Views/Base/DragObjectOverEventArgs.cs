// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGrid.Dragging;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A column or band header dragged over a place; a handler may clear DropInfo.Valid to refuse it.</summary>
    public class DragObjectOverEventArgs : DragObjectDropEventArgs
    {
        public DragObjectOverEventArgs(object dragObject, PositionInfo dropInfo) : base(dragObject, dropInfo)
        {
        }
    }
}
