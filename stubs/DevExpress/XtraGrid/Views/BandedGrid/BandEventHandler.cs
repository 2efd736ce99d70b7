// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public delegate void BandEventHandler(object sender, BandEventArgs e);
}
