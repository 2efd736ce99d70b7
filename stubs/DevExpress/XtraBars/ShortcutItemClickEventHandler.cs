// Stand-in for DevExpress.XtraBars.ShortcutItemClickEventHandler.
namespace DevExpress.XtraBars
{
    public delegate void ShortcutItemClickEventHandler(object sender, ShortcutItemClickEventArgs e);
}
