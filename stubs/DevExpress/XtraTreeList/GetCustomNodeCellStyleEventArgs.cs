// Stand-in for DevExpress (GetCustomNodeCellStyleEventArgs): the appearance of one cell, which the handler may change.
namespace DevExpress.XtraTreeList
{
    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column,
            DevExpress.Utils.AppearanceObject appearance)
            : base(node)
        {
            Column = column;
            Appearance = appearance;
        }

        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; }
        public DevExpress.Utils.AppearanceObject Appearance { get; }
    }
}
