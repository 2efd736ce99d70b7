// Stand-in for DevExpress.XtraEditors.Controls.ItemCheckEventHandler.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
}
