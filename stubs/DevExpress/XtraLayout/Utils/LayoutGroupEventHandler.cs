// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout.Utils
{
    public delegate void LayoutGroupEventHandler(object sender, LayoutGroupEventArgs e);
}
