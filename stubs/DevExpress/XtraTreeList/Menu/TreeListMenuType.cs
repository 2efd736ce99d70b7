// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>Where in the tree list a context menu was asked for.</summary>
    public enum TreeListMenuType
    {
        User,
        Column,
        Node,
        Footer,
        Summary
    }
}
