// Stand-in for DevExpress (FocusedNodeChangedEventHandler): handler of FocusedNodeChanged.
using System;

namespace DevExpress.XtraTreeList
{
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
}
