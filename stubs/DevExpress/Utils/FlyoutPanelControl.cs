// Stand-in for DevExpress.Utils.FlyoutPanelControl (a plain replacement over Windows Forms): the content area of a
// flyout panel.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class FlyoutPanelControl : XtraEditors.PanelControl
    {
        public FlyoutPanel FlyoutPanel { get; set; }
    }
}
