// Stand-in for DevExpress document docking (DevExpress WinForms suite).
namespace DevExpress.XtraBars.Docking2010.Customization
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
