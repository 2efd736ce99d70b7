// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventArgs: asks the detail rows of a master row.
using System;
using System.Collections;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class MasterRowGetChildListEventArgs : EventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; }
        public int RelationIndex { get; }
        public IList ChildList { get; set; }
    }
}
