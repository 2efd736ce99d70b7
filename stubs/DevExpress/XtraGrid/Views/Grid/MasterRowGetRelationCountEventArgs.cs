// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventArgs: asks how many details a master row has.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class MasterRowGetRelationCountEventArgs : EventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
        public int RelationCount { get; set; }
    }
}
