// Stand-in for DevExpress.XtraBars.Docking2010.Views.BaseDocument (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocument
    {
    }
}
