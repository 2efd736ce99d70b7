// Stand-in for DevExpress (CheckNodeEventArgs): a node check about to change; State may be replaced.
using System;

namespace DevExpress.XtraTreeList
{
    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node, System.Windows.Forms.CheckState prevState, System.Windows.Forms.CheckState state)
            : base(node)
        {
            PrevState = prevState;
            State = state;
        }

        public System.Windows.Forms.CheckState PrevState { get; }
        public System.Windows.Forms.CheckState State { get; set; }
        public bool CanCheck { get; set; } = true;
    }
}
