// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>A document of a view: the control it shows and its caption.</summary>
    public class BaseDocument
    {
        public BaseDocument(Control control)
        {
            Control = control;
        }

        public Control Control { get; }

        public string Caption
        {
            get => Control?.Text;
            set
            {
                if (Control != null)
                    Control.Text = value;
            }
        }

        public bool IsActive { get; internal set; }

        /// <summary>What the user may do with the document.</summary>
        public DocumentProperties Properties { get; } = new DocumentProperties();
    }
}
