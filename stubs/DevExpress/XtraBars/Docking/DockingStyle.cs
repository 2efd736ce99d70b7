// Stand-in for DevExpress.XtraBars.Docking.DockingStyle (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }
}
