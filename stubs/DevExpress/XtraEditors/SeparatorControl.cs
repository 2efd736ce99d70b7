// Stand-in for DevExpress.XtraEditors.SeparatorControl (a plain replacement over Windows Forms): a control that
// draws one line across its middle, horizontal or vertical.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SeparatorControl : Control, ISupportInitialize
    {
        private Orientation lineOrientation = Orientation.Horizontal;

        public SeparatorControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = false;
        }

        public Orientation LineOrientation
        {
            get { return lineOrientation; }
            set
            {
                lineOrientation = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var area = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            if (lineOrientation == Orientation.Horizontal)
            {
                int y = area.Top + area.Height / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, area.Left, y, area.Right - 1, y);
            }
            else
            {
                int x = area.Left + area.Width / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, x, area.Top, x, area.Bottom - 1);
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
