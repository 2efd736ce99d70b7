// Stand-in for DevExpress (CustomColumnDisplayTextEventHandler): handler of CustomColumnDisplayText.
namespace DevExpress.XtraTreeList
{
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
}
