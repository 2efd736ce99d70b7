// Stand-in for DevExpress (GetCustomNodeCellStyleEventHandler): handler of NodeCellStyle.
namespace DevExpress.XtraTreeList
{
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
}
