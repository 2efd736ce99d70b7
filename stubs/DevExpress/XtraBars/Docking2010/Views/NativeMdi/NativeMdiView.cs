// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System.ComponentModel;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010.Views.NativeMdi
{
    /// <summary>The view that shows each document as an MDI child window.</summary>
    public class NativeMdiView : BaseView
    {
        public NativeMdiView()
        {
        }

        public NativeMdiView(IContainer container)
            : base(container)
        {
        }
    }
}
