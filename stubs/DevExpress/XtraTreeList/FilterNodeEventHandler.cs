// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraTreeList
{
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
}
