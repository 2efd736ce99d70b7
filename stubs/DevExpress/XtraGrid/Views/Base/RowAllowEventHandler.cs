// Stand-in for DevExpress.XtraGrid.Views.Base.RowAllowEventHandler: handler of events such as BeforeLeaveRow.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
}
