// Stand-in for DevExpress (NodeEventHandler): handler of node events.
using System;

namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}
