// Stand-in for DevExpress (AfterDragNodeEventHandler): a node was dropped where it was dragged.
namespace DevExpress.XtraTreeList
{
    public delegate void AfterDragNodeEventHandler(object sender, NodeEventArgs e);
}
