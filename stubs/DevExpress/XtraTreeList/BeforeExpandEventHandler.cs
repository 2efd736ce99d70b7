// Stand-in for DevExpress (BeforeExpandEventHandler).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
}
