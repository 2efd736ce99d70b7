// Stand-in for DevExpress.Utils.FlyoutPanel (a plain replacement over Windows Forms): a panel shown over its owner
// control (with a beak pointing at it in DevExpress; here a plain panel), hidden until shown.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class FlyoutPanel : Panel, System.ComponentModel.ISupportInitialize
    {
        public FlyoutPanelBeakOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakOptions();
        public Control OwnerControl { get; set; }

        public FlyoutPanel()
        {
            Visible = false;
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Shows the panel over its owner control, its beak at the screen point.</summary>
        public void ShowBeakForm(System.Drawing.Point point)
        {
            Control owner = OwnerControl ?? Parent;
            if (owner != null)
                Location = owner.PointToClient(point);
            Visible = true;
            BringToFront();
        }
    }
}
