// Stand-in for a DevExpress alert window's button (a plain replacement over Windows Forms): a WinForms button.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertButton
    {
        internal AlertButton(Button button)
        {
            Button = button;
        }

        internal Button Button { get; }

        public bool Visible
        {
            get { return Button.Visible; }
            set { Button.Visible = value; }
        }
    }
}
