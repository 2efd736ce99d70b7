// Stand-in for DevExpress (AddingMRUItemEventHandler).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void AddingMRUItemEventHandler(object sender, AddingMRUItemEventArgs e);
}
