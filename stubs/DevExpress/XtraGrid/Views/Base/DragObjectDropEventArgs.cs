// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraGrid.Dragging;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A column or band header dropped where DropInfo says.</summary>
    public class DragObjectDropEventArgs : EventArgs
    {
        public DragObjectDropEventArgs(object dragObject, PositionInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; }

        public PositionInfo DropInfo { get; }
    }
}
