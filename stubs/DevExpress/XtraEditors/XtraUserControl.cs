// Stand-in for DevExpress.XtraEditors.XtraUserControl: a WinForms UserControl.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }
}
