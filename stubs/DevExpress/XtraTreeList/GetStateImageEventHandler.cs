// Stand-in for DevExpress (GetStateImageEventHandler): handler of GetStateImage.
using System;

namespace DevExpress.XtraTreeList
{
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
}
