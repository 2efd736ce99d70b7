// Stand-in for DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using DevExpress.XtraBars.Docking2010.Views;
namespace DevExpress.XtraBars.Docking2010.Views.NativeMdi
{
    public class NativeMdiView : BaseView
    {
    }
}
