// Stand-in for DevExpress.XtraBars.Controls.DockedBarControl: the control a docked bar is drawn in (a ToolStrip).
using System.Windows.Forms;

namespace DevExpress.XtraBars.Controls
{
    public class DockedBarControl : ToolStrip
    {
    }
}
