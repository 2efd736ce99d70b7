// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
namespace DevExpress.XtraBars.Docking
{
    public delegate void ActivePanelChangedEventHandler(object sender, ActivePanelChangedEventArgs e);
}
