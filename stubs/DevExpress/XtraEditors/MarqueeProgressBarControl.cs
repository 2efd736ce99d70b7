// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// A bar that shows work going on: a block runs along it while it is not stopped or paused.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MarqueeProgressBarControl : BaseEdit
    {
        private readonly Timer timer = new Timer();
        private int offset;

        public MarqueeProgressBarControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            timer.Tick += (s, e) => { offset = (offset + 8) % System.Math.Max(1, Width); Invalidate(); };
            OnPropertiesChanged();
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMarqueeProgressBar();

        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;

        public IStyleController StyleController { get; set; }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (timer == null)
                return;
            timer.Interval = System.Math.Max(1, Properties.MarqueeAnimationSpeed);
            timer.Enabled = !Properties.Stopped && !Properties.Paused;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Properties.Stopped)
                return;
            using (var brush = new SolidBrush(Properties.StartColor.IsEmpty ? SystemColors.Highlight : Properties.StartColor))
                e.Graphics.FillRectangle(brush, offset, 0, System.Math.Max(10, Width / 5), Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
