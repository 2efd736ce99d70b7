// Stand-in for DevExpress.XtraEditors.PopupContainerControl: the panel that holds a drop-down's content.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : Panel, System.ComponentModel.ISupportInitialize
    {

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
