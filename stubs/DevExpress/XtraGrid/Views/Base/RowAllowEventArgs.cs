// Stand-in for DevExpress.XtraGrid.Views.Base.RowAllowEventArgs: an event about one row that a handler may refuse.
namespace DevExpress.XtraGrid.Views.Base
{
    public class RowAllowEventArgs : RowEventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow)
            : base(rowHandle)
        {
            Allow = allow;
        }

        public bool Allow { get; set; }
    }
}
