using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace AutoGRAPHShell.UI.SyncServer
{
    /// <summary>
    /// The wait window UploadSchema's splash screen manager shows while the server's users load: its caption
    /// and description as the form sets them.
    /// </summary>
    public class WaitForm1 : WaitForm
    {
        private readonly Label captionLabel = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 24, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label descriptionLabel = new Label { AutoSize = false, Dock = DockStyle.Fill };

        public WaitForm1()
        {
            ClientSize = new Size(260, 64);
            Padding = new Padding(12, 8, 12, 8);
            Controls.Add(descriptionLabel);
            Controls.Add(captionLabel);
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            captionLabel.Text = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            descriptionLabel.Text = description;
        }
    }
}
