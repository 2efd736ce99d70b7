// Stand-in for DevExpress (CloseUpEventHandler).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
}
