using DevExpress.XtraTreeList;

namespace AutoGRAPHShell.UI
{
    public partial class DevicesImportAccessibleForm
    {
        /// <summary>Column headers are drawn as the tree draws them (as the element editor's own tree does).</summary>
        private void treeList_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }
    }
}
