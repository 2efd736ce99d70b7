// Stand-in for DevExpress.XtraBars.Alerter.AlertForm (a plain replacement over Windows Forms): a small borderless
// top-most window with the alert's caption and text and a close and a pin button; a click on the text raises the
// control's AlertClick.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertForm : AlertFormCore
    {
        private readonly IAlertControl control;
        private readonly Label captionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20, Font = new Font(SystemFonts.CaptionFont, FontStyle.Bold) };
        private readonly Label textLabel = new Label { Dock = DockStyle.Fill, AutoSize = false };
        private readonly Button closeButton = new Button { Text = "x", Width = 20, Height = 20, FlatStyle = FlatStyle.Flat, Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button pinButton = new Button { Text = "o", Width = 20, Height = 20, FlatStyle = FlatStyle.Flat, Anchor = AnchorStyles.Top | AnchorStyles.Right };

        public AlertForm(Point location, IAlertControl control, AlertInfo info)
        {
            this.control = control;
            Info = info;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            Size = new Size(250, 90);
            Buttons = new AlertButtons(new AlertButton(closeButton), new AlertButton(pinButton));
            Controls.Add(textLabel);
            Controls.Add(captionLabel);
            Controls.Add(closeButton);
            Controls.Add(pinButton);
            closeButton.BringToFront();
            pinButton.BringToFront();
            closeButton.Click += (sender, e) => Close();
            pinButton.Click += (sender, e) => Pinned = !Pinned;
            textLabel.Click += (sender, e) => (control as AlertControl)?.RaiseAlertClick(this);
        }

        public AlertInfo Info { get; }

        public AlertInfo AlertInfo => Info;

        public AlertButtons Buttons { get; }

        /// <summary>A pinned alert stays until it is closed.</summary>
        public bool Pinned { get; private set; }

        protected override bool ShowWithoutActivation => true;

        /// <summary>The painter that draws the window's content.</summary>
        protected virtual AlertPainter CreatePainter()
        {
            return new AlertPainter(this);
        }

        private AlertPainter painter;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            (painter ?? (painter = CreatePainter())).Draw(new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowInfo();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            closeButton.Location = new Point(ClientSize.Width - closeButton.Width - 2, 2);
            pinButton.Location = new Point(closeButton.Left - pinButton.Width - 2, 2);
        }

        /// <summary>Shows the caption and text the alert holds now (a FormLoad handler may have changed them).</summary>
        internal void ShowInfo()
        {
            captionLabel.Text = Info?.Caption ?? string.Empty;
            captionLabel.Visible = !string.IsNullOrEmpty(captionLabel.Text);
            textLabel.Text = Info?.Text ?? string.Empty;
            textLabel.Cursor = control != null && control.AllowHotTrack ? Cursors.Hand : Cursors.Default;
        }
    }
}
