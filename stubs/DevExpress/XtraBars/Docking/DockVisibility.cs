// Stand-in for DevExpress.XtraBars.Docking.DockVisibility (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }
}
