// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    /// <summary>The view that shows each document as a tab.</summary>
    public class TabbedView : BaseView
    {
        public TabbedView()
        {
        }

        public TabbedView(IContainer container)
            : base(container)
        {
        }

        public BaseMutableList<DocumentGroup> DocumentGroups { get; } = new BaseMutableList<DocumentGroup>();

        protected override BaseDocument CreateDocument(Control control)
        {
            return new Document(control);
        }
    }
}
