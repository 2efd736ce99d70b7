/*
 * Shows a Msg in one shared, top-most dialog that closes itself after a countdown. ShowMessage
 * creates or reuses the static instance and loads the message into it. The caller must then call
 * ApplyMessageSettings, which fills in the form, starts the timer and blocks in ShowDialog. A
 * closing request goes through only once canClose is set, either by the OK button or by the timer
 * running out.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace AutoGRAPHShell.UI.Modules.Informer
{
    public sealed class MsgBox : XtraForm
    {
        private Msg msg;
        /// <summary>
        /// Set only by the OK click or countdown expiry; while false, MsgBox_FormClosing cancels
        /// every close, including the title-bar close.
        /// </summary>
        private bool canClose;
        private static MsgBox instance;
        private TimeSpan remaining;

        [Translatable]
        public string MessageName;
        private TimeSpan tickStep;
        private IContainer components;
        public SimpleButton okButton;
        public DevExpress.XtraRichEdit.RichEditControl msgRrichEditControl;
        private Timer timer;

        [Obsolete("Use constructor with parameters", true)]
        public MsgBox()
        {
            MessageName = "Message name";
            tickStep = new TimeSpan(0, 0, 0, 1);
            InitializeComponent();
        }

        private MsgBox(Msg msgN)
        {
            MessageName = "Message name";
            tickStep = new TimeSpan(0, 0, 0, 1);
            InitializeComponent();
            msg = msgN;
        }

        internal static MsgBox ShowMessage(Msg msgN)
        {
            if (instance == null)
            {
                instance = new MsgBox(msgN);
            }
            else
            {
                instance.msg = msgN;
                // A reused form must be blocked again, or the next message could be dismissed
                // right away.
                instance.canClose = false;
            }
            return instance;
        }

        internal void ApplyMessageSettings()
        {
            base.Icon = ((!msg.Important) ? SystemIcons.Information : SystemIcons.Warning);
            // Modal messages hide OK, so only the countdown can close them.
            okButton.Visible = !msg.Modal;
            if (okButton.Visible)
            {
                ((Control)okButton).Focus();
            }
            msgRrichEditControl.RtfText = msg.Text;
            remaining = msg.Duration;
            // The timer runs only while ShowDialog blocks and is stopped once the dialog returns.
            timer.Start();
            ShowDialog();
            timer.Stop();
        }

        private void okButton_Click(object sB, EventArgs eB)
        {
            canClose = true;
            Close();
        }

        private void MsgBox_FormClosing(object sB, FormClosingEventArgs eB)
        {
            if (!canClose)
            {
                eB.Cancel = true;
            }
        }

        /// <summary>
        /// Recentring on every move keeps the dialog fixed over its parent even if it is dragged.
        /// </summary>
        private void MsgBox_Move(object sB, EventArgs eB)
        {
            CenterToParent();
        }

        /// <summary>
        /// Emptying the menu removes the editor's context menu from the read-only text.
        /// </summary>
        private void msgRrichEditControl_PopupMenuShowing(object sB, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs eB)
        {
            eB.Menu.Items.Clear();
        }

        /// <summary>
        /// The title shows the time before it is reduced. Example: a duration of 3 s shows
        /// 00:00:03, 00:00:02, 00:00:01 and 00:00:00, then drops to −1 s and closes on the fourth
        /// tick.
        /// </summary>
        private void timer_Tick(object sB, EventArgs eB)
        {
            Text = string.Format(MessageName + " ({0})", remaining);
            remaining = remaining.Subtract(tickStep);
            if (remaining.TotalSeconds >= 0.0)
            {
                return;
            }
            canClose = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 1000 ms timer interval matches the one-second tickStep, so the countdown text
        /// follows wall-clock seconds.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MsgBox));
            okButton = new SimpleButton();
            msgRrichEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            timer = new Timer(components);
            base.SuspendLayout();
            okButton.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(okButton, "OkButton");
            okButton.Name = "OkButton";
            okButton.Click += new EventHandler(okButton_Click);
            msgRrichEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            msgRrichEditControl.AllowDrop = false;
            componentResourceManager.ApplyResources(msgRrichEditControl, "msgRrichEditControl");
            msgRrichEditControl.Appearance.Text.BackColor = Color.FromArgb(242, 242, 242);
            msgRrichEditControl.Appearance.Text.Options.UseBackColor = true;
            msgRrichEditControl.BorderStyle = BorderStyles.NoBorder;
            msgRrichEditControl.Cursor = Cursors.Default;
            msgRrichEditControl.Name = "msgRrichEditControl";
            msgRrichEditControl.Options.Behavior.Zooming = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            msgRrichEditControl.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            msgRrichEditControl.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            msgRrichEditControl.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            msgRrichEditControl.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            msgRrichEditControl.ReadOnly = true;
            msgRrichEditControl.ShowCaretInReadOnly = false;
            msgRrichEditControl.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler(msgRrichEditControl_PopupMenuShowing);
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            base.AcceptButton = okButton;
            base.Appearance.BackColor = Color.FromArgb(66, 66, 66);
            base.Appearance.Options.UseBackColor = true;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(msgRrichEditControl);
            base.Controls.Add(okButton);
            this.Cursor = Cursors.Default;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MsgBox";
            base.ShowInTaskbar = false;
            base.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(MsgBox_FormClosing);
            this.Move += new EventHandler(MsgBox_Move);
            base.ResumeLayout(false);
        }
    }
}
