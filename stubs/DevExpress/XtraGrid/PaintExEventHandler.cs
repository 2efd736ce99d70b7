// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid
{
    public delegate void PaintExEventHandler(object sender, PaintExEventArgs e);
}
