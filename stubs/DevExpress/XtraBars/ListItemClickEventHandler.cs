// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraBars
{
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);
}
