/*
 * Shows a top-most dialog for a shell message, with a rich-text body, an icon chosen by
 * importance, and a countdown that closes it automatically. Show puts the message into one static
 * instance, creating it on first use, and must be followed by ConfigureMessage. ConfigureMessage
 * applies the message, starts the one-second timer and blocks in ShowDialog. FormClosing cancels
 * every close unless the OK button or the timer has set the closed flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using AGInterfaces;
using AGInterfaces.Classes;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;

using System.ComponentModel;
using Timer = System.Windows.Forms.Timer;

namespace AutoGRAPHShell.UI.Modules.Informer
{
	public sealed class MsgBox : XtraForm
	{
		[Translatable]
		public string MessageName = "Message Box";
        private Msg _msg;
        /// <summary>
        /// False until OK or the timer closes the form; while it is false, FormClosing cancels the
        /// close.
        /// </summary>
        private bool _clossedByTimer;
        /// <summary>
        /// One instance is shared by every call to Show and is never cleared here.
        /// </summary>
        private static MsgBox _curMsg;
        private readonly TimeSpan _tick = new TimeSpan(0, 0, 0, 1);
        private TimeSpan _delay;
        
        private IContainer components;
        public SimpleButton okButton;
        public RichEditControl msgRrichEditControl;
        private Timer timer1;

        [Obsolete("Use constructor with parameters", true)]
        public MsgBox()
		{
			InitializeComponent();
		}

        private MsgBox(Msg msg)
        {
            InitializeComponent();
            _msg = msg;
        }

        internal static MsgBox Show(Msg msg)
        {
            if (_curMsg == null) _curMsg = new MsgBox(msg);
            else
            {
                _curMsg._msg = msg;
                // The flag is reset so that a true value left over from the previous message
                // cannot let this one close early.
                _curMsg._clossedByTimer = false;
            }
            return _curMsg;
        }
        internal void ConfigureMessage()
        {
            Icon = _msg.Important ? SystemIcons.Warning : SystemIcons.Information;
            // Modal messages hide OK, so only the countdown can close them.
            okButton.Visible = !_msg.Modal;
            if (okButton.Visible) okButton.Focus();
            msgRrichEditControl.RtfText = _msg.Text;
            _delay = _msg.Duration;
            timer1.Start();
            // Blocks until the form closes. The timer keeps ticking because the modal dialog runs
            // its own message loop.
            ShowDialog();
            timer1.Stop();
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            _clossedByTimer = true;
            Close();
        }
        private void MsgBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_clossedByTimer) e.Cancel = true;
        }
        private void MsgBox_Move(object sender, EventArgs e)
        {
            // Recentres on every move, so a dragged dialog snaps back to the middle of its parent.
            CenterToParent();
        }
        private void msgRrichEditControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            ((DXSubMenuItem)e.Menu).Items.Clear();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The title shows the remaining time before it is reduced. With a Duration of 5 s, the
            // title reads 5 through 0 over six ticks, and the sixth tick makes the delay −1 and
            // closes the form.
            this.Text = string.Format(this.MessageName + ": Sam#oAutoClose{0}", this._delay);
            _delay = _delay.Subtract(_tick);
            if (_delay.TotalSeconds < 0)
            {
                _clossedByTimer = true;
                Close();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(MsgBox));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.msgRrichEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // msgRrichEditControl
            // 
            this.msgRrichEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.msgRrichEditControl.AllowDrop = false;
            resources.ApplyResources(this.msgRrichEditControl, "msgRrichEditControl");
            this.msgRrichEditControl.Appearance.Text.BackColor = ((System.Drawing.Color)(resources.GetObject("msgRrichEditControl.Appearance.Text.BackColor")));
            this.msgRrichEditControl.Appearance.Text.Options.UseBackColor = true;
            this.msgRrichEditControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.msgRrichEditControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.msgRrichEditControl.Name = "msgRrichEditControl";
            this.msgRrichEditControl.Options.Behavior.Zooming = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.msgRrichEditControl.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.msgRrichEditControl.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.msgRrichEditControl.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.msgRrichEditControl.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.msgRrichEditControl.ReadOnly = true;
            this.msgRrichEditControl.ShowCaretInReadOnly = false;
            this.msgRrichEditControl.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler(this.msgRrichEditControl_PopupMenuShowing);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MsgBox
            // 
            this.AcceptButton = this.okButton;
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("$this.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.msgRrichEditControl);
            this.Controls.Add(this.okButton);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgBox";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MsgBox_FormClosing);
            this.Move += new System.EventHandler(this.MsgBox_Move);
            this.ResumeLayout(false);
        }
    }
}
