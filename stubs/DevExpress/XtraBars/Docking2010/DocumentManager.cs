// Stand-in for DevExpress.XtraBars.Docking2010.DocumentManager (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using System;
namespace DevExpress.XtraBars.Docking2010
{
    public class DocumentManager
    {
    }
}
