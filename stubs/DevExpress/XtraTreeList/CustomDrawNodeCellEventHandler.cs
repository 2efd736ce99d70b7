// Stand-in for DevExpress (CustomDrawNodeCellEventHandler): handler of CustomDrawNodeCell.
using System;

namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
