// Stand-in for DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs: a master row and the relation of its detail.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; }
        public int RelationIndex { get; }
    }
}
