// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>What the user may do with one document (Default: as the view allows).</summary>
    public class DocumentProperties
    {
        public DefaultBoolean AllowClose { get; set; }

        public DefaultBoolean AllowFloat { get; set; }
    }
}
