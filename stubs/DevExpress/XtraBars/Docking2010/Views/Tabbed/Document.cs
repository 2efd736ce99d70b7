// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    /// <summary>A tab of the tabbed view.</summary>
    public class Document : BaseDocument
    {
        public Document(Control control)
            : base(control)
        {
        }

        public string Tooltip { get; set; }
    }
}
