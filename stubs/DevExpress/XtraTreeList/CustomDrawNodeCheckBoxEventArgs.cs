// Stand-in for DevExpress (CustomDrawNodeCheckBoxEventArgs): a node's check box about to be drawn;
// a handler that sets Handled keeps the check box from being drawn.
namespace DevExpress.XtraTreeList
{
    public class CustomDrawNodeCheckBoxEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCheckBoxEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node) : base(node)
        {
        }

        public bool Handled { get; set; }
    }
}
