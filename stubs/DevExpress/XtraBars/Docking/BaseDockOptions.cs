// Stand-in for DevExpress.XtraBars.Docking.BaseDockOptions (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking
{
    public class BaseDockOptions
    {
    }
}
