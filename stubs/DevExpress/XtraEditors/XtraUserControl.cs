// Stand-in for DevExpress.XtraEditors.XtraUserControl (a plain replacement over Windows Forms): a WinForms UserControl.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }
}
