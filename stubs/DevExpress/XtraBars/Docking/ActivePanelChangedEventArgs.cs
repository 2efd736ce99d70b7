// Stand-in for DevExpress.XtraBars.Docking.ActivePanelChangedEventArgs (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking
{
    public class ActivePanelChangedEventArgs
    {
    }
}
