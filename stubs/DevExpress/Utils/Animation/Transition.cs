// Stand-in for DevExpress.Utils.Animation.Transition (a plain replacement over Windows Forms): which control a
// transition manager animates and how.
using System.Windows.Forms;

namespace DevExpress.Utils.Animation
{
    public class Transition
    {
        public Control Control { get; set; }
        public BaseTransition TransitionType { get; set; }
        public WaitingIndicatorProperties WaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();
        public WaitingIndicatorProperties BarWaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();
        public WaitingIndicatorProperties LineWaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();
        public WaitingIndicatorProperties RingWaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();
    }
}
