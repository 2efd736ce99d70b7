// Stand-in for DevExpress.XtraBars.ItemClickEventHandler.
namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
