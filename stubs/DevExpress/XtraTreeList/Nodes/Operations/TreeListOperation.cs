// Stand-in for DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation: an operation run on tree list nodes.
namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        /// <summary>Runs the operation on one node.</summary>
        public abstract void Execute(TreeListNode node);
    }
}
