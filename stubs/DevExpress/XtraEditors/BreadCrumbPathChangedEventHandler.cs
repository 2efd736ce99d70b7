// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors
{
    public delegate void BreadCrumbPathChangedEventHandler(object sender, BreadCrumbPathChangedEventArgs e);
}
