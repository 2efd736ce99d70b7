/*
 * Shows one Msg as read-only rich text in a dialog that closes itself once the message's Duration
 * runs out. GetInstance keeps a single shared form and swaps in the new Msg. ShowPreview then
 * applies the icon, text and OK-button visibility, starts a one-second timer, and blocks in
 * ShowDialog.
 */
using System;
using AGInterfaces;
using AGInterfaces.Classes;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHMsgManager.UI
{
    public sealed class MsgBoxPreview : XtraForm
    {
        private Msg _msg;
        private TimeSpan _seconds;
        private static MsgBoxPreview _preview;
        private IContainer components;
        public SimpleButton okButton;
        public RichEditControl msgRrichEditControl;
        public AlertControl msgAlertControl;
        private Timer timer1;

        [Translatable]
        public string MessageName = "Message";

        /// <summary>
        /// The countdown step per tick, matching the timer's 1000 ms interval.
        /// </summary>
        private readonly TimeSpan _delta = new TimeSpan(0, 0, 0, 1);

        [Obsolete("Use constructor with parameters", true)]
        public MsgBoxPreview()
        {
            InitializeComponent();
        }

        private MsgBoxPreview(Msg msg)
        {
            InitializeComponent();
            _msg = msg;
        }

        public static MsgBoxPreview GetInstance(Msg msg)
        {
            // Later calls reuse the same static form and only replace _msg, so the new message
            // appears when ShowPreview runs.
            if (_preview == null)
                _preview = new MsgBoxPreview(msg);
            else
                _preview._msg = msg;

            return _preview;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        public void ShowPreview()
        {
            Icon = _msg.Important ? SystemIcons.Warning : SystemIcons.Information;
            // Modal messages get no OK button.
            okButton.Visible = !_msg.Modal;
            msgRrichEditControl.RtfText = _msg.Text;
            _seconds = _msg.Duration;
            timer1.Start();
            ShowDialog();
            // ShowDialog blocks until the form closes, so the timer is stopped only after
            // dismissal.
            timer1.Stop();
        }

        private void TimerTick(object sender, EventArgs e)
        {
            // The caption shows the time before subtracting. With a 3 s Duration it reads 00:00:03
            // down to 00:00:00, and the fourth tick, at -1 s, closes the form.
            Text = $"{MessageName}: {_seconds}";
            _seconds = _seconds.Subtract(_delta);
            if (_seconds.TotalSeconds < 0)
            {
                Close();
            }
        }

        private void MsgRichEditControlPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Clearing the items leaves the read-only text with no context-menu commands.
            e.Menu.Items.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            okButton = new SimpleButton();
            msgRrichEditControl = new RichEditControl();
            msgAlertControl = new AlertControl(components);
            timer1 = new Timer(components);
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.DialogResult = DialogResult.Cancel;
            okButton.Location = new Point(189, 243);
            okButton.Name = "okButton";
            okButton.Size = new Size(76, 23);
            okButton.TabIndex = 0;
            okButton.Text = @"OK";
            okButton.Click += OkButtonClick;
            // 
            // msgRrichEditControl
            // 
            msgRrichEditControl.ActiveViewType = RichEditViewType.Simple;
            msgRrichEditControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            msgRrichEditControl.Appearance.Text.BackColor = Color.White;
            msgRrichEditControl.Appearance.Text.Options.UseBackColor = true;
            msgRrichEditControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            msgRrichEditControl.Cursor = Cursors.Default;
            msgRrichEditControl.Location = new Point(9, 9);
            msgRrichEditControl.Margin = new Padding(0);
            msgRrichEditControl.Name = "msgRrichEditControl";
            msgRrichEditControl.Options.Behavior.MaxZoomFactor = 1F;
            msgRrichEditControl.Options.Behavior.MinZoomFactor = 1F;
            msgRrichEditControl.Options.Behavior.Zooming = DocumentCapability.Disabled;
            msgRrichEditControl.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            msgRrichEditControl.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
            msgRrichEditControl.Options.HorizontalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
            msgRrichEditControl.Options.MailMerge.KeepLastParagraph = false;
            msgRrichEditControl.Options.VerticalRuler.Visibility = RichEditRulerVisibility.Hidden;
            msgRrichEditControl.Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
            msgRrichEditControl.ReadOnly = true;
            msgRrichEditControl.ShowCaretInReadOnly = false;
            msgRrichEditControl.Size = new Size(437, 231);
            msgRrichEditControl.TabIndex = 1;
            msgRrichEditControl.PopupMenuShowing += MsgRichEditControlPopupMenuShowing;
            // 
            // timer1
            // 
            timer1.Interval = 1000;
            timer1.Tick += TimerTick;
            // 
            // MsgBoxPreview
            // 
            AcceptButton = okButton;
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(455, 278);
            Controls.Add(msgRrichEditControl);
            Controls.Add(okButton);
            Cursor = Cursors.Default;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MsgBoxPreview";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = @"Message";
            ResumeLayout(false);
        }
    }
}
