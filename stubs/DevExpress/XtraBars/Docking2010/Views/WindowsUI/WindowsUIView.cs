// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System.ComponentModel;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
    /// <summary>The view that shows documents as full-window tiles.</summary>
    public class WindowsUIView : BaseView
    {
        public WindowsUIView()
        {
        }

        public WindowsUIView(IContainer container)
            : base(container)
        {
        }
    }
}
