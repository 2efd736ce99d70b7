// Stand-in for DevExpress.XtraBars.Alerter.AlertFormCore (a plain replacement over Windows Forms): the window
// an alert is shown in; AlertForm is the one the alert control makes.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertFormCore : Form
    {
    }
}
