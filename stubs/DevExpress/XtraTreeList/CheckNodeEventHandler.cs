// Stand-in for DevExpress (CheckNodeEventHandler): handler of BeforeCheckNode.
using System;

namespace DevExpress.XtraTreeList
{
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
}
