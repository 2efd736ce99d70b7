// Stand-in for DevExpress (TreeListOptionsDragAndDrop): whether and how nodes are dragged.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
        public DropNodesMode DropNodesMode { get; set; }
    }
}
