// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventArgs: asks the view a detail is shown in.
using System;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class MasterRowGetLevelDefaultViewEventArgs : EventArgs
    {
        public MasterRowGetLevelDefaultViewEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; }
        public int RelationIndex { get; }
        public BaseView DefaultView { get; set; }
    }
}
