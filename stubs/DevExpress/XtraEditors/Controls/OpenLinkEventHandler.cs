// Stand-in for DevExpress.XtraEditors.Controls.OpenLinkEventHandler.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}
