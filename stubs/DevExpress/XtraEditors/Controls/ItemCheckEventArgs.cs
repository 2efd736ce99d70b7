// Stand-in for DevExpress.XtraEditors.Controls.ItemCheckEventArgs: an item of a checked list changed its state.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; }
        public CheckState State { get; }
    }
}
