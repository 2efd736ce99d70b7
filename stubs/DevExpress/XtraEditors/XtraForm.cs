// Stand-in for DevExpress.XtraEditors.XtraForm: a WinForms Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }
}
