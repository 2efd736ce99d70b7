// Stand-in for DevExpress.XtraEditors.XtraUserControl (a plain replacement over Windows Forms): a WinForms UserControl.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        /// <summary>Look of the control (kept as settings).</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        /// <summary>The skin the control uses; raises StyleChanged when it changes.</summary>
        public DevExpress.LookAndFeel.ContainerUserLookAndFeel LookAndFeel { get; }

        public XtraUserControl()
        {
            LookAndFeel = new DevExpress.LookAndFeel.ContainerUserLookAndFeel(this);
        }
    }
}
