// Stand-in for DevExpress.XtraEditors.XtraForm: a WinForms Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form, IMessageFilter
    {
        /// <summary>Appearance of the form; a back colour marked for use colours the form.</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        /// <summary>The form's own look-and-feel (skin) settings.</summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        protected override void OnLoad(System.EventArgs e)
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty)
                BackColor = Appearance.BackColor;
            base.OnLoad(e);
        }

        /// <summary>The form's window takes input as the form is enabled (as in Windows Forms). Mono passes it on only for a
        /// form no application loop shows: one disabled while its Load ran (inside the making of its window) stayed so.</summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!IsHandleCreated)
                return;
            typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")?.GetMethod("EnableWindow", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)?.Invoke(null, new object[] { Handle, Enabled });
            if (Enabled)
                BeginInvoke((MethodInvoker)TakeFocus); // after the dialog that disabled the form has gone
        }

        /// <summary>As Windows activates a window when it is clicked or when a dialog it waited on, or a window shown over it,
        /// closes, the window's active control (or the window) takes the keys again. Mono activates a window only through a window
        /// manager (_NET_ACTIVE_WINDOW), and its focus stays on the closed window: none.</summary>
        internal void TakeFocus()
        {
            if (Enabled && Visible && !ContainsFocus)
                (ActiveControl ?? this).Focus();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (ContainsFocus && Owner is XtraForm owner) // the window it was shown over, as Windows activates it
                owner.BeginInvoke((MethodInvoker)owner.TakeFocus);
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if ((m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207) && FromChildHandle(m.HWnd)?.TopLevelControl == this) // a button pressed
                TakeFocus();
            return false;
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            Application.AddMessageFilter(this);
        }

        protected override void OnHandleDestroyed(System.EventArgs e)
        {
            Application.RemoveMessageFilter(this);
            base.OnHandleDestroyed(e);
        }

        /// <summary>Scaled to its font (AutoScaleMode), the form's minimum size is scaled too, its client part as the client area
        /// (as Windows Forms scales it; Mono's form kept it, so a window opened at it cut the scaled layout's controls).</summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            var frame = Size - ClientSize;
            var least = MinimumSize - frame;
            base.ScaleControl(factor, specified);
            if (!MinimumSize.IsEmpty)
                MinimumSize = new System.Drawing.Size((int)System.Math.Round(least.Width * factor.Width), (int)System.Math.Round(least.Height * factor.Height)) + frame;
        }

        /// <summary>A size below the minimum size is the minimum size (as Windows Forms keeps it; Mono's form lets it through).</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, System.Math.Max(width, MinimumSize.Width), System.Math.Max(height, MinimumSize.Height), specified);
        }
    }
}
