// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void QueryProcessKeyEventHandler(object sender, QueryProcessKeyEventArgs e);
}
