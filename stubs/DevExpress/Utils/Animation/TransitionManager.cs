// Stand-in for DevExpress.Utils.Animation.TransitionManager (a plain replacement over Windows Forms): between
// StartTransition and EndTransition the control's layout is held, so the change shows at once when it ends
// (no animation is played).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.Animation
{
    public class TransitionManager : Component
    {
        private Control suspended;

        public TransitionManager()
        {
        }

        public TransitionManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public int FrameCount { get; set; }
        public int FrameInterval { get; set; }
        public bool ShowWaitingIndicator { get; set; }
        public List<Transition> Transitions { get; } = new List<Transition>();

        public void StartTransition(Control control)
        {
            EndTransition();
            suspended = control;
            suspended?.SuspendLayout();
        }

        public void EndTransition()
        {
            if (suspended == null)
                return;
            Control control = suspended;
            suspended = null;
            control.ResumeLayout(true);
            control.Invalidate(true);
        }
    }
}
