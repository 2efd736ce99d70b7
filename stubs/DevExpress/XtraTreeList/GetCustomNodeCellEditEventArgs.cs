// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraTreeList
{
    /// <summary>Lets a handler choose the editor (RepositoryItem) that shows one cell.</summary>
    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column,
            DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem)
            : base(node)
        {
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; }

        public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }
}
