// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);
}
