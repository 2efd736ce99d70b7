// Stand-in for DevExpress (TreeListViewInfo): where a tree list draws its rows now.
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList treeList)
        {
            RowsInfo = new RowsInfo(treeList);
        }

        public RowsInfo RowsInfo { get; }
    }
}
