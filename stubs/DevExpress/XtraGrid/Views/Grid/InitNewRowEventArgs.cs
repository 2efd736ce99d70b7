// Stand-in for DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs: the row a grid view has just added.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class InitNewRowEventArgs : DevExpress.XtraGrid.Views.Base.RowEventArgs
    {
        public InitNewRowEventArgs(int rowHandle)
            : base(rowHandle)
        {
        }
    }
}
