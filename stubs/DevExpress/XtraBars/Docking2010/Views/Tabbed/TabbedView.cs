// Stand-in for DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView (DevExpress WinForms suite): docking of panels and documents over Windows Forms.
using DevExpress.XtraBars.Docking2010.Views;
namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedView : BaseView
    {
    }
}
