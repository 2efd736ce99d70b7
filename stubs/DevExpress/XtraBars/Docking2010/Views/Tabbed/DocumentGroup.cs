// Stand-in for DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class DocumentGroup
    {
    }
}
