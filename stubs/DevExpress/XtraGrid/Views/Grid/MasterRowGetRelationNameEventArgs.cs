// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs: asks the name (or caption) of a detail.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class MasterRowGetRelationNameEventArgs : EventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; }
        public int RelationIndex { get; }
        public string RelationName { get; set; }
    }
}
