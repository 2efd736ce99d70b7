// Stand-in for DevExpress (BeforeCollapseEventHandler).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);
}
