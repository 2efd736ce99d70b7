// Stand-in for DevExpress (BaseControl): base of the editor controls; holds the control's tool tip text.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public abstract class BaseControl : Control
    {
        public abstract string ToolTip { get; set; }
    }
}
