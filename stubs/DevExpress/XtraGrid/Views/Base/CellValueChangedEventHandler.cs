// Stand-in for DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler: handler of CellValueChanged.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
