/*
 * A WinForms user control pairing a label and a button with a multi-line editor whose text is read
 * and written through Commands. Editor edits are forwarded as CommandsChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    public partial class CommandsEditorControl : UserControl
    {
        private IContainer components;
        private LabelControl labelControl;
        private MemoEdit memoEdit;
        private SimpleButton actionButton;

        public event EventHandler CommandsChanged;

        public string Commands
        {
            get => memoEdit.Text;
            set => memoEdit.Text = value;
        }

        public CommandsEditorControl()
        {
            InitializeComponent();
        }

        protected virtual void OnCommandsChanged()
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from causing a NullReferenceException.
            var handler = CommandsChanged;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        private void memoEdit_EditValueChanged(object sender, EventArgs e)
        {
            OnCommandsChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, never on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Editor edits fire in buffered mode after 300 ms, so CommandsChanged does not follow
        /// every keystroke.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CommandsEditorControl));
            labelControl = new LabelControl();
            memoEdit = new MemoEdit();
            actionButton = new SimpleButton();
            ((ISupportInitialize)memoEdit.Properties).BeginInit();
            SuspendLayout();

            labelControl.Location = new Point(0, 0);
            labelControl.Name = StringDecoder.DecodeString("", 57595);
            labelControl.Size = new Size(100, 13);
            labelControl.TabIndex = 0;
            labelControl.Text = StringDecoder.DecodeString("", 61873);

            memoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            memoEdit.Location = new Point(0, 19);
            memoEdit.Name = StringDecoder.DecodeString("", 59545);
            memoEdit.Properties.EditValueChangedDelay = 300;
            memoEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            memoEdit.Size = new Size(320, 120);
            memoEdit.TabIndex = 1;
            memoEdit.EditValueChanged += memoEdit_EditValueChanged;

            actionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            actionButton.AutoSize = true;
            actionButton.ImageOptions.Image = (Image)resources.GetObject(StringDecoder.DecodeString("", 57682));
            actionButton.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            actionButton.Location = new Point(0, 145);
            actionButton.Name = StringDecoder.DecodeString("", 62721);
            actionButton.Size = new Size(105, 22);
            actionButton.TabIndex = 2;
            actionButton.Text = StringDecoder.DecodeString("", 60794);
            actionButton.Click += actionButton_Click;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(actionButton);
            Controls.Add(memoEdit);
            Controls.Add(labelControl);
            Margin = new Padding(0);
            MinimumSize = new Size(150, 90);
            Name = StringDecoder.DecodeString("", 60627);
            Size = new Size(320, 167);
            ((ISupportInitialize)memoEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
