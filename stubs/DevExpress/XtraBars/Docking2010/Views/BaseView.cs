// Stand-in for DevExpress.XtraBars.Docking2010.Views.BaseView (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseView
    {
    }
}
