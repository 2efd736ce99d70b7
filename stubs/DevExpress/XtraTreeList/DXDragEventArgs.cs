// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>A drag over a tree list: the node under the mouse and where the dragged nodes would go.</summary>
    public class DXDragEventArgs
    {
        public DXDragEventArgs(TreeListNode targetNode, DragInsertPosition dragInsertPosition)
        {
            TargetNode = targetNode;
            DragInsertPosition = dragInsertPosition;
        }

        public TreeListNode TargetNode { get; }

        public DragInsertPosition DragInsertPosition { get; }
    }
}
