using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Small window without buttons that stands over the main window while a scheme is synchronized
    /// with the server (the caller closes it when the work ends).
    /// </summary>
    public class WaitReferenceDialog : XtraForm
    {
        public WaitReferenceDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 48);
            var progress = new ProgressBar
            {
                Style = ProgressBarStyle.Marquee,
                Dock = DockStyle.Fill,
            };
            Padding = new Padding(12);
            Controls.Add(progress);
        }
    }
}
