using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    // A member the sheet calls that the first commit does not hold.
    public partial class PropertiesRegistryGrpComOptSheet
    {
        /// <summary>Adds every node below the node (a directory's contents, at any depth) to the inherited properties' selection.</summary>
        private void SelectChildNodes(TreeListNode node)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                this.treeListInheritedProperties.SelectNode(child);
                this.SelectChildNodes(child);
            }
        }
    }
}
