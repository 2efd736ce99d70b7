// Stand-in for DevExpress (CreateAreaEventHandler): draws one area of the printed page.
namespace DevExpress.XtraPrinting
{
    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);
}
