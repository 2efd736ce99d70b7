// Stand-in for DevExpress.XtraBars.Docking.VisibilityChangedEventArgs (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking
{
    public class VisibilityChangedEventArgs
    {
    }
}
