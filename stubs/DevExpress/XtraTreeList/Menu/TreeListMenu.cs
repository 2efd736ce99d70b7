// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils.Menu;

namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>A context menu of the tree list.</summary>
    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList, TreeListMenuType menuType)
        {
            TreeList = treeList;
            MenuType = menuType;
        }

        public TreeList TreeList { get; }

        public TreeListMenuType MenuType { get; }
    }
}
